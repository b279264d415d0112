namespace BelraRa.Modules.Methods.Interfaces
{
    /// <summary>
    /// A method model whose runs the data recorder writes into the database; the recorder's
    /// parameters and steps are typed by it.
    /// </summary>
    public interface IDataRecorderModel
    {
    }
}
