namespace SWL90_UT4
{
    /// <summary>
    /// One row of the parameter sheet: its name and the default values of the parent and of
    /// every child column.
    /// </summary>
    public class parameter
    {
        public string name;
        public string parent;
        public string childlen;
    }
}
