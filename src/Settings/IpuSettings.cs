/*
 * Holds a device's settings as a serializable data contract: six numbered normal parameters, each
 * with its own command table, plus one system command table. Each table maps a command string to
 * an array of string values. The indexers read and write those tables directly: reading a command
 * that is absent throws, while writing adds or replaces the entry.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SettingTool.Settings
{
    [DataContract]
    public class IpuSettings
    {
        /// <summary>
        /// Size of the normal parameter array, so valid parameter indexes run from 0 to 5.
        /// </summary>
        public static readonly int MaxParameterNumber = 6;

        [DataMember]
        public NormalParameter Normal { get; set; }

        [DataMember]
        public SystemParameter System { get; set; }

        public IpuSettings()
        {
            this.Normal = new NormalParameter();
            this.System = new SystemParameter();
        }

        [DataContract]
        public class NormalParameter
        {
            [DataMember]
            private Dictionary<string, string[]>[] normalSettings;

            /// <summary>
            /// A parameterIndex outside 0 to 5 throws IndexOutOfRangeException, and getting an
            /// absent command throws KeyNotFoundException. The setter adds a new command or
            /// replaces an existing one.
            /// </summary>
            public string[] this[int parameterIndex, string command]
            {
                get
                {
                    return normalSettings[parameterIndex][command];
                }
                set
                {
                    normalSettings[parameterIndex][command] = value;
                }
            }

            public NormalParameter()
            {
                this.normalSettings = new Dictionary<string, string[]>[IpuSettings.MaxParameterNumber];
                // Each slot gets its own empty dictionary, so the indexer never meets a null table
                // on a new instance.
                for (int i = 0; i < IpuSettings.MaxParameterNumber; i++)
                {
                    this.normalSettings[i] = new Dictionary<string, string[]>();
                }
            }
        }

        [DataContract]
        public class SystemParameter
        {
            [DataMember]
            private Dictionary<string, string[]> systemSettings;

            /// <summary>
            /// Same get and set rules as the normal indexer, over a single table with no parameter
            /// index.
            /// </summary>
            public string[] this[string command]
            {
                get
                {
                    return this.systemSettings[command];
                }
                set
                {
                    this.systemSettings[command] = value;
                }
            }

            public SystemParameter()
            {
                this.systemSettings = new Dictionary<string, string[]>();
            }
        }
    }
}
