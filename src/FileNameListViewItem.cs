namespace CalroVex.Instruments.Rheology.Meldavio.RPA
{
    using System.Collections.Generic;
    using System.Data;

    /// <summary>
    /// One measurement in the history list. Its text is the display template with each token
    /// replaced by the measurement's value; all other text of the template is kept.
    /// </summary>
    public class FileNameListViewItem
    {
        private readonly Dictionary<string, string> _tokenValues;

        /// <summary>
        /// tokens are the FIN001..FIN010 indexes (null where missing); row is the listing row
        /// (iinterid, dtdate, smaster1, sitimetags).
        /// </summary>
        public FileNameListViewItem(string[] tokens, DataRow row)
        {
            Tag = row[0];
            _tokenValues = new Dictionary<string, string>()
            {
                { "<DATE>", string.Format("{0:d}", row[1]) },
                { "<COMMENT>", row[2].ToString() },
                { "<NUMBEROFPOINTS>", row[3].ToString() },
                { "<INTERNALID>", row[0].ToString() },
                { "<COMPANYNAME>", tokens[0] },
                { "<INSTRUMENTTYPE>", tokens[1] },
                { "<COMP>", tokens[2] },
                { "<UNKNOWN1>", tokens[3] },
                { "<REDDY>", tokens[4] },
                { "<INT1>", tokens[5] },
                { "<INT2>", tokens[6] },
                { "<INT3>", tokens[7] },
                { "<INT4>", tokens[8] },
                { "<INT5>", tokens[9] }
            };
        }

        /// <summary>
        /// The display template shared by all items.
        /// </summary>
        public static string TokenFormatString { get; set; } = "";

        /// <summary>
        /// The boxed int internal id (iinterid) of the measurement.
        /// </summary>
        public object Tag { get; set; }

        /// <summary>
        /// The item's text under the given template.
        /// </summary>
        public string Format(string template)
        {
            foreach (KeyValuePair<string, string> token in _tokenValues)
                template = template.Replace(token.Key, token.Value ?? "");
            return template;
        }

        public override string ToString()
        {
            return Format(TokenFormatString);
        }
    }
}
