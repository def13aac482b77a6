namespace BloodHockey
{
    /// <summary>
    /// One row of the special options menu: its label, its id (what increment() switches on),
    /// up to three lines of description and whether it has been unlocked.
    /// </summary>
    public class SpecialOptionObject
    {
        public string text;
        public int id;
        public string desc1 = "";
        public string desc2 = "";
        public string desc3 = "";
        public bool unlocked = false;

        public SpecialOptionObject(string text, int id)
        {
            this.text = text;
            this.id = id;
        }

        public SpecialOptionObject(string text, int id, string desc1, string desc2)
            : this(text, id)
        {
            this.desc1 = desc1;
            this.desc2 = desc2;
        }

        public SpecialOptionObject(string text, int id, string desc1, string desc2, string desc3)
            : this(text, id, desc1, desc2)
        {
            this.desc3 = desc3;
        }
    }
}
