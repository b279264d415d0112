using System;

namespace Belrador.Common.Modules.Method.Models
{
    /// <summary>
    /// The program (model) and the extension of its new default method type.
    /// </summary>
    public class DefaultMethodChangedEventArgs : EventArgs
    {
        public DefaultMethodChangedEventArgs(string model, string extension)
        {
            Model = model;
            Extension = extension;
        }

        public string Model { get; }

        public string Extension { get; }
    }
}
