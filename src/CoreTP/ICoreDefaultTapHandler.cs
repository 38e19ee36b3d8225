using System;

namespace CoreTP
{
    /// <summary>
    /// A view with one default tap (for example a continue button): DefaultTap passes the tapped
    /// index, with the view as sender, to the handler set by SetDefaultTapHandler.
    /// </summary>
    public interface ICoreDefaultTapHandler
    {
        Action<object, int> DefaultTapHandler { get; }

        void DefaultTap(int index);

        void SetDefaultTapHandler(Action<object, int> tapHandler);
    }
}
