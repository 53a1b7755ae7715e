/*
 * Pairs a display name with a value; ToString returns the name, which is the text list controls
 * such as ComboBox show for the item.
 */
namespace DranoTra
{
    class ComboBoxItem
    {
        public string Name;
        public string Value;

        public ComboBoxItem(string Name, string Value)
        {
            try
            {
                this.Name = Name;
                this.Value = Value;
                
            }
            catch {}
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
