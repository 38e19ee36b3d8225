using System;

namespace EFMat
{
    /// <summary>
    /// Lets the participant leave a task: the quit button opens a confirmation, whose confirm
    /// button calls the panel's quit callback and whose cancel button closes it again.
    /// </summary>
    public class QuitPanel
    {
        private QuitPanelViewElements _elements;

        /// <summary>
        /// Shows the quit button when quitting is allowed; onConfirmedQuit runs once the quit is
        /// confirmed.
        /// </summary>
        public void Present(bool allowed, QuitPanelViewElements elements, Action onConfirmedQuit)
        {
            _elements = elements;
            if (_elements == null)
            {
                return;
            }

            _elements.gameObject.SetActive(allowed);
            _elements.confirmPanel.SetActive(false);
            _elements.quitButton.onClick.RemoveAllListeners();
            _elements.confirmButton.onClick.RemoveAllListeners();
            _elements.cancelButton.onClick.RemoveAllListeners();
            _elements.quitButton.onClick.AddListener(() => _elements.confirmPanel.SetActive(true));
            _elements.cancelButton.onClick.AddListener(() => _elements.confirmPanel.SetActive(false));
            _elements.confirmButton.onClick.AddListener(() =>
            {
                // Confirming counts only while the confirmation is open.
                if (!_elements.confirmPanel.activeSelf)
                {
                    return;
                }
                _elements.gameObject.SetActive(false);
                onConfirmedQuit?.Invoke();
            });
        }
    }
}
