namespace DalleRel.Model.Manifest
{
    public static class ManifestRegexList
    {
        public static class ConsNote
        {
            /// <summary>
            /// Regex statment for @values: B9028031
            /// </summary>
            public static string Cardinal_Pre_Printed = @"\b([B]{1})([0-9]{8})\b";
        }
    }//end of class
}//end of ns
