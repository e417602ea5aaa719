using System;
using System.IO;
using System.Xml.Serialization;

namespace TalleLor.Utility
{
    /// <summary>
    /// 序列化帮助类
    /// </summary>
    public class SerializableHelper
    {
        /// <summary>
        /// 从物理文件中还原对象
        /// </summary>
        public static object Load(Type type, string filename)
        {
            using (FileStream stream = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                XmlSerializer xs = new XmlSerializer(type);
                return xs.Deserialize(stream);
            }
        }

        /// <summary>
        /// 将对象序列化为文件
        /// </summary>
        public static void Save(object obj, string filename)
        {
            using (FileStream stream = new FileStream(filename, FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
            {
                XmlSerializer xs = new XmlSerializer(obj.GetType());
                xs.Serialize(stream, obj);
            }
        }
    }
}
