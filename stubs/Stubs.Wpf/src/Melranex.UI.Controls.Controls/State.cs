// Stands in for the maker's UI controls library (Melranex.UI.Controls.Controls.State).
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Melranex.UI.Controls.Controls
{
    public enum State
    {
        Unknown,
        Default,
        Hover,
        Pressed,
        Selected,
        Disabled,
        On,
        Off,
        Warning,
        Error,
        Critical,
        None,
        Active,
        Inactive,
        Neutral,
        InfoNeutral,
        Success,
        SuccessNeutral
    }
}
