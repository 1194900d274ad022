// Stand-in for the game engine's random map API: a class only names a group of areas and objects.

    public class Class {

        public static readonly Class All = new Class("all");

        public string name;

        public Class(string strName) { name = strName; }
}
