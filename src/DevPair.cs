/*
 * Pairs an id string with a typ string, both fixed by the constructor and exposed only through
 * read-only properties.
 */
namespace MelviRia
{
    public class DevPair
    {
        private string id = "";
        public string Id
        {
            get { return id; }
        }

        private string typ = "";
        public string Typ
        {
            get { return typ; }
        }

        public DevPair(string _id, string _typ)
        {
            id = _id;
            typ = _typ;
        }
    }
}
