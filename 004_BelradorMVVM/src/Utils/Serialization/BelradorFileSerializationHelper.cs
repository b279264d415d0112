namespace Belrador.MVVM.Utils.Serialization
{
    using System.IO;
    using System.Xml.Serialization;

    /// <summary>
    /// Writes models to files and reads them back as XML (<see cref="XmlSerializer"/>).
    /// </summary>
    public class BelradorFileSerializationHelper
    {
        /// <summary>
        /// Reads the model saved in the file at <paramref name="path"/>. Throws when the file is
        /// missing or does not hold a <typeparamref name="TModel"/>.
        /// </summary>
        public BelradorFileDeserializationResult<TModel> Deserialize<TModel>(string path)
        {
            var serializer = new XmlSerializer(typeof(TModel));
            using (var stream = File.OpenRead(path))
            {
                return new BelradorFileDeserializationResult<TModel>((TModel)serializer.Deserialize(stream));
            }
        }

        /// <summary>
        /// Saves <paramref name="model"/> to the file at <paramref name="path"/>, replacing it and
        /// creating its folder when needed.
        /// </summary>
        public void Serialize<TModel>(string path, TModel model)
        {
            string folder = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(folder))
                Directory.CreateDirectory(folder);

            var serializer = new XmlSerializer(typeof(TModel));
            using (var stream = File.Create(path))
            {
                serializer.Serialize(stream, model);
            }
        }
    }

    /// <summary>
    /// The model read from a file by <see cref="BelradorFileSerializationHelper.Deserialize{TModel}"/>.
    /// </summary>
    public sealed class BelradorFileDeserializationResult<TModel>
    {
        public BelradorFileDeserializationResult(TModel deserializedModel)
        {
            DeserializedModel = deserializedModel;
        }

        /// <summary>
        /// Gets the model read from the file.
        /// </summary>
        public TModel DeserializedModel { get; }
    }
}
