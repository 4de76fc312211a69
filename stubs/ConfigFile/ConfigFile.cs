// Stand-in for the maker's ConfigFile library, which can't be had here: only the members that the
// Setting Tool calls. It keeps objects under keys in one XML file with DataContractSerializer.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;

namespace Valnemex.Platform.Backup
{
    public class ConfigFile
    {
        private readonly Dictionary<string, object> registered = new Dictionary<string, object>();
        private Dictionary<string, object> loaded = new Dictionary<string, object>();

        /// <summary>
        /// Save writes value as it is at that moment, so later changes to the same instance are
        /// saved too.
        /// </summary>
        public void Register<T>(string key, T value)
        {
            registered[key] = value;
        }

        public void Save(string path)
        {
            using (FileStream stream = File.Create(path))
            {
                CreateSerializer().WriteObject(stream, registered);
            }
        }

        /// <summary>
        /// The objects read are kept apart from the registered ones, so a later Save still writes
        /// the registered instances.
        /// </summary>
        public void Load(string path)
        {
            using (FileStream stream = File.OpenRead(path))
            {
                loaded = (Dictionary<string, object>)CreateSerializer().ReadObject(stream);
            }
        }

        public T Refer<T>(string key)
        {
            return (T)loaded[key];
        }

        private DataContractSerializer CreateSerializer()
        {
            IEnumerable<Type> knownTypes = registered.Values.Select((x) => x.GetType()).Distinct();
            return new DataContractSerializer(typeof(Dictionary<string, object>), knownTypes);
        }
    }
}
