/*
 * Declares an expand/collapse contract that raises ExpandChange with RowExpandEventArgs, and a
 * RequestDataMode enum with three choices.
 */
using System;

namespace MELVAVIA.NET.SH.Silverlight.Charts.TreeGridHelper
{
    public delegate void ExpandChangeEventHandler(Object sender, RowExpandEventArgs args);

    public interface IExpander
    {
        event ExpandChangeEventHandler ExpandChange;
        Boolean IsExpand { get; set; }
    }

    public enum RequestDataMode
    {
        Always,
        Conditions,
        None,
    }
}
