using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Ixtera.GARVEREN.Serialization;

namespace Ixtera.GARVEREN.Settings
{
    [Serializable]
    [DataContract]
    public class SettingInfo
    {
        #region fields
        private byte[] contentBinary;

        private string application = string.Empty;
        private string settingID = string.Empty;
        private string user = string.Empty;

        #endregion

        #region construct object
        public SettingInfo(SettingScope scope)
        {
            Scope = scope;
        }
        #endregion construct object

        #region Properties
        [DataMember]
        public string Application
        {
            get { return this.application; }
            internal set { this.application = value; }
        }

        [DataMember]
        public byte[] ContentBinary
        {
            get { return this.contentBinary; }
            set { this.contentBinary = value; }
        }

        public System.Runtime.Serialization.SerializationBinder CustomSerializationBinder { get; set; } = null;

        [DataMember]
        public string EntityAuditUser { get; set; } = null;

        public SettingScope Scope { get; private set; }

        [DataMember]
        public string SettingID
        {
            get { return this.settingID; }
            set { this.settingID = value; }
        }

        [DataMember]
        public string User
        {
            get { return this.user; }
            set { this.user = value; }
        }

        #endregion Properties
        #region public methods

        public T GetContent<T>() where T : class
        {
            T deserializedObject = default(T);

            try
            {
                var obj = DeSerializeObject(this.contentBinary, this.CustomSerializationBinder);
                if (obj != null)
                {
                    deserializedObject = obj as T;
                }
                else
                {
                    return default(T);
                }
            }
            catch (Exception)
            {
                return default(T);
            }
            return deserializedObject;
        }

        public void SetContent(object content)
        {
            if (content == null)
            {
                return;
            }
            try
            {
                this.contentBinary = SerializeObject(content);
            }
            catch (Exception ex)
            {
                if (this.IsDebug)
                {
                   throw ex;
                }
                bool modified = AdjustSettingsContent(content);
                if (modified)
                {
                    this.contentBinary = SerializeObject(content);
                }
                else
                { 
                    // No Serializable Data
                    this.contentBinary = null;
                }
            }
        }

        private bool IsDebug
        {
#if DEBUG
            get { return true; }
#else
            get { return false; }
#endif
        }

        #endregion public methods
        #region Serialization

        private static object DeSerializeObject(byte[] bytes, System.Runtime.Serialization.SerializationBinder customSerializationBinder)
        {
            object deserializedObject = null;
            if (bytes != null)
            {
                var memoryStream = new MemoryStream(bytes) { Position = 0 };

                var formatter = new BinaryFormatter
                {
                    Binder = customSerializationBinder ?? new AssemblyFullNameSerializationBinder()
                };

                deserializedObject = formatter.Deserialize(memoryStream);
            }

            return deserializedObject;
        }

        private static byte[] SerializeObject(object objectGraph)
        {
            byte[] serializedGraph = null;
            if (objectGraph != null)
            {
                var memoryStream = new MemoryStream();
                var formatter = new BinaryFormatter();

                formatter.Serialize(memoryStream, objectGraph);

                var binaryReader = new BinaryReader(memoryStream);
                var numberOfBytes = (int)memoryStream.Length;
                memoryStream.Position = 0;
                serializedGraph = binaryReader.ReadBytes(numberOfBytes);
                binaryReader.Close();
            }

            return serializedGraph;
        }
        /// <summary>
        /// Remove non Serializable entries
        /// </summary>
        /// <param name="content"></param>
        /// <returns>Indicator if any modification was performed</returns>
        private bool AdjustSettingsContent(object content)
        {
            var dict = content as Dictionary<string, object>;
            if(dict == null)
            {
                return false;  // No non Serializable entries
            }
            bool modified = false;
            var deletionList = new List<string>();

            foreach (var key in dict.Keys)
            {
                var value = dict[key];
                if (value != null)
                {
                    var valueType = value.GetType();
                    if (valueType == typeof (Dictionary<string, object>))
                    {
                        // Recursive call to drill down 
                        modified = AdjustSettingsContent(value) || modified;
                    }
                    else
                    {
                        try
                        {
                            SerializeObject(value);
                        }
                        catch (Exception)
                        {
                            deletionList.Add(key);
                            modified = true;
                        }
                    }
                }
            }
            foreach (var key in deletionList)
            {
                dict[key] = null;  //preserve the key and remove value for Settings manager Usage
            }
            return modified;
        }

        #endregion Serialization
    }
}
