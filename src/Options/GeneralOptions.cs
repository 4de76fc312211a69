/*
 * Holds the default TCP command port, 8000, that SettingsController connects to.
 */
using System.Runtime.Serialization;

namespace SettingTool.Options
{
    [DataContract]
    public class GeneralOptions
    {
        public static readonly int CommandPortDefault = 8000;

        public GeneralOptions()
        {
        }
    }
}
