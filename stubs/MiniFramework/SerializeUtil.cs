// Stand-in for MiniFramework's SerializeUtil: binary files through the served BinaryFormatter package.
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace MiniFramework
{
    public static class SerializeUtil
    {
        public static void BinarySer(string path, object obj)
        {
            using FileStream stream = File.Create(path);
            new BinaryFormatter().Serialize(stream, obj);
        }

        public static object BinaryDes(string path)
        {
            using FileStream stream = File.OpenRead(path);
            return new BinaryFormatter().Deserialize(stream);
        }
    }
}
