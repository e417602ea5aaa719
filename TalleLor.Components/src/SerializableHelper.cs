/*
 * Static helpers that read an object from an XML file and write an object to one with
 * XmlSerializer. Each opens a FileStream, deserializes or serializes, and closes the stream in
 * finally whether or not an exception occurs.
 */
using System;
using System.Web;
using System.Xml.Serialization;
using System.IO;

namespace TalleLor.Components
{
    /// <summary>
    /// 序列化帮助类
    /// </summary>
    public class SerializableHelper
    {
        /// <summary>
        /// The private constructor means the class is used only through its static methods.
        /// </summary>
        private SerializableHelper()
        {
        }

        /// <summary>
        /// 从物理文件中还原对象
        /// </summary>
        /// <param name="type">对象类型</param>
        /// <param name="filename">文件名</param>
        /// <returns>还原后的对象</returns>
        public static object Load(Type type, string filename)
        {
            FileStream stream = null;

            try
            {
                stream = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                // Deserialize returns object, so callers cast the result to the type they passed;
                // the file must hold XML written for that type.
                XmlSerializer xs = new XmlSerializer(type);
                return xs.Deserialize(stream);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }
        }

        /// <summary>
        /// 将对象序列化为文件
        /// </summary>
        /// <param name="obj">对象</param>
        /// <param name="filename">文件名</param>
        public static void Save(Object obj, string filename)
        {
            FileStream stream = null;
            try
            {
                // FileMode.Create replaces an existing file, so the old content is gone even if
                // serialization then fails.
                stream = new FileStream(filename, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
                XmlSerializer xs = new XmlSerializer(obj.GetType());
                xs.Serialize(stream, obj);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }
        }
    }
}
