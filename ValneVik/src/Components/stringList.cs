using System.ComponentModel;

namespace ValneVik.Components
{
    /// <summary>
    /// A list of localizable strings kept with a frame: the designer stores the items in the frame's
    /// resources and ApplyResources fills them (key "name.Items").
    /// </summary>
    public class stringList : Component
    {
        private string[] _items = new string[0];

        public stringList()
        {
        }

        public stringList(IContainer container)
        {
            container.Add(this);
        }

        [Localizable(true)]
        public string[] Items
        {
            get { return _items; }
            set { _items = value ?? new string[0]; }
        }
    }
}
