// Stand-in for the drive and its option boards, which are not here: a parameter table read from
// a text file, linked to the panels through ILinker. Each write is printed to standard output.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using GUILibraryInterfaces;

namespace DeviceModel
{
    /// <summary>
    /// Parameter file: UTF-8, one value a line, tab-separated: option board name, configuration
    /// path, value, and for an enumerated parameter's Value line its choices separated by ';'.
    /// </summary>
    public class DeviceModel : ILinker
    {
        private readonly Dictionary<Tuple<string, string>, string> values = new Dictionary<Tuple<string, string>, string>();
        private readonly Dictionary<Tuple<string, string>, string[]> choices = new Dictionary<Tuple<string, string>, string[]>();
        private readonly List<LinkEntry> links = new List<LinkEntry>();

        public DeviceModel(string parameterFile)
        {
            foreach (string line in File.ReadAllLines(parameterFile, Encoding.UTF8))
            {
                string[] columns = line.Split('\t');
                var parameter = Tuple.Create(columns[0], columns[1]);
                this.values[parameter] = columns[2];
                if (columns.Length > 3)
                {
                    this.choices[parameter] = columns[3].Split(';');
                }
            }
        }

        public void Link(bool linkState, object objectId, string optionBoardName, string configurationPath, Action<object, object> notification)
        {
            this.links.RemoveAll(entry => entry.ObjectId.Equals(objectId));
            if (linkState)
            {
                var linked = new LinkEntry { ObjectId = objectId, Parameter = Tuple.Create(optionBoardName, configurationPath), Notification = notification };
                this.links.Add(linked);
                string[] parameterChoices;
                if (this.choices.TryGetValue(linked.Parameter, out parameterChoices))
                {
                    notification(objectId, parameterChoices);
                }
            }
        }

        /// <summary>
        /// Reads the device: notifies every linked key that has a value, in link order.
        /// </summary>
        public void Upload()
        {
            foreach (LinkEntry entry in this.links.ToArray())
            {
                string value;
                if (this.values.TryGetValue(entry.Parameter, out value))
                {
                    entry.Notification(entry.ObjectId, value);
                }
            }
        }

        public void ChangeModelData(object objectId, object newValue)
        {
            LinkEntry writer = this.links.Find(entry => entry.ObjectId.Equals(objectId));
            string text = Convert.ToString(newValue, CultureInfo.InvariantCulture);
            if (writer == null || text == this.GetValue(writer.Parameter.Item1, writer.Parameter.Item2))
            {
                return;
            }

            this.values[writer.Parameter] = text;
            Console.WriteLine(writer.Parameter.Item1 + "\t" + writer.Parameter.Item2 + "\t" + text);
            foreach (LinkEntry entry in this.links.FindAll(entry => entry.Parameter.Equals(writer.Parameter)))
            {
                entry.Notification(entry.ObjectId, text);
            }
        }

        public string GetValue(string optionBoardName, string configurationPath)
        {
            string value;
            this.values.TryGetValue(Tuple.Create(optionBoardName, configurationPath), out value);
            return value;
        }

        private class LinkEntry
        {
            public object ObjectId;
            public Tuple<string, string> Parameter;
            public Action<object, object> Notification;
        }
    }
}
