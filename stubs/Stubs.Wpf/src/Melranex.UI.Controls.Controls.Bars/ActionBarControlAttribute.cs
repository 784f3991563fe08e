// Stands in for the maker's UI controls library (Melranex.UI.Controls): marks a control that sits in an action bar.
using System;

namespace Melranex.UI.Controls.Controls.Bars
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActionBarControlAttribute : Attribute
    {
    }
}
