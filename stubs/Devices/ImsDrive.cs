// Stand-in for an IMS MForce motor drive on its serial link (the drives are not here).
// It takes every command as done at once: a move sets the position counter to where the move
// ends, any other "NAME value" command stores the value, and the status poll (GB) answers with
// the stored values, one "NAME=value" per line, the way the drive's status program prints them.
using System;
using System.Collections.Generic;
using System.Text;

namespace Devices
{
    public sealed class ImsDrive
    {
        private readonly Dictionary<string, string> _Values = new Dictionary<string, string> { ["P"] = "0", ["MV"] = "0", ["IL"] = "0" };
        private readonly StringBuilder _Output = new StringBuilder();

        /// <summary>Every command line received, oldest first.</summary>
        public List<string> Received { get; } = new List<string>();

        public int BytesToRead => _Output.Length;

        public string ReadExisting()
        {
            string text = _Output.ToString();
            _Output.Clear();
            return text;
        }

        public void Write(string text)
        {
            foreach (string line in text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                Received.Add(line);
                string[] parts = line.Split(new[] { ' ' }, 2);
                string name = parts[0];
                string value = parts.Length > 1 ? parts[1].Trim() : "";

                switch (name)
                {
                    case "MA":
                        _Values["P"] = value;
                        break;
                    case "MR":
                        _Values["P"] = (long.Parse(_Values["P"]) + long.Parse(value)).ToString();
                        break;
                    case "HM":
                        _Values["P"] = "0";
                        break;
                    case "I2":
                        // The gripper's sensor (input bit 1) follows output 2.
                        _Values["I2"] = value;
                        _Values["IL"] = value == "1" ? "2" : "0";
                        break;
                    case "GB":
                        foreach (KeyValuePair<string, string> item in _Values)
                            _Output.Append(item.Key).Append('=').Append(item.Value).Append("\r\n");
                        break;
                    default:
                        _Values[name] = value;
                        break;
                }
            }
        }
    }
}
