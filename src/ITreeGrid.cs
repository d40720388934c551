/*
 * Contract for a grid that takes a non-generic item sequence, has an Update method and raises
 * ExpandChange.
 */
using System.Collections;

namespace MELVAVIA.NET.SH.Silverlight.Charts {
    public interface ITreeGrid {
        IEnumerable CalculateItems { get; set;}
        double Height { get; set; }
        /// <summary>
        /// Write-only, so callers cannot read the header height back.
        /// </summary>
        double HeaderHeight { set; }
        void Update();
        event TreeGridHelper.ExpandChangeEventHandler ExpandChange;
    }
}
