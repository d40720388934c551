/*
 * Checks that the library assembly embeds its compiled theme dictionary, where the controls'
 * default styles are looked up.
 */
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Resources;
using MELVAVIA.NET.SH.Silverlight.Charts.Core.Schedule;
using Xunit;

namespace MELVAVIA.NET.SH.Silverlight.Charts.Tests
{
    public class ThemeTests
    {
        [Fact]
        public void ShipsTheControlsDefaultTemplates()
        {
            Assembly library = typeof(DateTimeHelper).Assembly;

            using (var reader = new ResourceReader(library.GetManifestResourceStream("MELVAVIA.NET.SH.Silverlight.Charts.g.resources")))
            {
                // Resource keys are stored in lower case, with the compiled .baml extension.
                Assert.Contains("themes/generic.baml", reader.Cast<DictionaryEntry>().Select(e => (string)e.Key));
            }
        }
    }
}
