#region

using System.Collections.Generic;
using System.Xml.Linq;

#endregion

namespace MELVAVIA.NET.SH.Silverlight.Charts.Core
{
    /// <summary>
    /// XDocument that also carries a free-form string dictionary. The constructor creates an empty
    /// one; the setter accepts null.
    /// </summary>
    public class XmlDataSource : XDocument
    {

        private Dictionary<string, string> attributes;

        /// <summary>
        /// Initializes a new instance of the <see cref="XmlDataSource"/> class.
        /// </summary>
        public XmlDataSource()
        {

            Attributes = new Dictionary<string, string>();
        }
        /// <summary>
        /// Gets or sets the attributes.
        /// </summary>
        /// <value>The attributes.</value>
        public Dictionary<string, string> Attributes
        {
            get { return attributes; }
            set { attributes = value; }
        }
    }
}
