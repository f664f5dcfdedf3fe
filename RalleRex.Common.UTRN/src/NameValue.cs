/*
 * Pairs an integer with a name; the constructor sets both, and either can change later.
 */
namespace RalleRex.Common.UTRN
{
    public class NameValue
    {
        public int Value { get; set; }
        public string Name { get; set; }

        public NameValue(int value, string name)
        {
            Value = value;
            Name = name;
        }
    }
}
