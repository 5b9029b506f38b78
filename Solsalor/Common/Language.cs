namespace Solsalor.Common
{
    public class Language
    {
        public string Name { get; set; }

        public string LanguageCode { get; set; }

        /// <summary>
        /// The language boxes show this text.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
