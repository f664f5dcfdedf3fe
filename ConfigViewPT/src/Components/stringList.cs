using System.ComponentModel;

namespace ConfigViewPT.Components
{
    /// <summary>
    /// A list of localizable strings kept with a form: the designer stores the items in the form's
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
