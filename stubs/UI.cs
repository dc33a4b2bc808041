// Stand-in for Unity's UI package (UnityEngine.UI): a button whose onClick the start binds to the
// handler that the scene would bind, and a scroll view with nothing in it.
using System;

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public Action onClick;
    }

    public class ScrollRect : Behaviour { }
}
