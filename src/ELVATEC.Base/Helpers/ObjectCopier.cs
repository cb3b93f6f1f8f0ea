/*
 * Deep-copies an object by serializing it into memory with BinaryFormatter and reading it back, so
 * every type in the graph must be serializable or Serialize throws.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace ELVATEC.Base.Helpers
{
    /// <summary>
    /// Copia profonda di un oggetto serializzabile
    /// </summary>
    public static class ObjectCopier
    {
        public static T Clone<T>(T source)
        {
            // A null source yields default(T) without serializing.
            if (ReferenceEquals(source, null))
            {
                return default(T);
            }
            BinaryFormatter formatter = new BinaryFormatter();
            using (MemoryStream stream = new MemoryStream())
            {
                formatter.Serialize(stream, source);
                // Rewinding is required: after Serialize the position is at the end and
                // Deserialize would find nothing to read.
                stream.Position = 0;
                return (T)formatter.Deserialize(stream);
            }
        }
    }
}
