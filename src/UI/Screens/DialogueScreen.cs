using UnityEngine.Events;
using UnityEngine.UI;

namespace FenveRen.Core.UI.Screens
{
	/// <summary>
	/// Shows its lines one at a time and closes after the last.
	/// </summary>
	public class DialogueScreen : Screen
	{
		public Text text;

		protected string[] lines;

		protected int index;

		protected UnityEvent onClose = new UnityEvent();

		public void Set(string[] lines)
        {
			this.lines = lines;
			index = 0;
			text.text = lines[0];
        }

		/// <summary>
		/// Shows the next line; past the last one the screen closes.
		/// </summary>
		public void Next()
        {
			index++;
			if (index < lines.Length)
            {
				text.text = lines[index];
            }
			else
            {
				Close();
            }
        }

		public void SetOnCloseEvent(UnityEvent onClose)
        {
			this.onClose = onClose;
        }

		/// <summary>
		/// The close event is let go before it is invoked, so it runs once, and a listener may
		/// reopen this screen with a new one.
		/// </summary>
		public override void Close()
        {
			base.Close();
			UnityEvent closed = onClose;
			onClose = new UnityEvent();
			closed.Invoke();
        }
	}
}
