namespace NORSALIO.Common.GUI
{
	/// <summary>
	/// The remembered size and maximized state of a form; Changed tells whether a setter changed a
	/// value since ResetChanged.
	/// </summary>
	public class FormLayoutState
	{
		private int width;
		private int height;
		private bool maximized;
		private bool changed;

		public FormLayoutState(int width, int height, bool maximized)
		{
			this.width = width;
			this.height = height;
			this.maximized = maximized;
		}

		public int Width
		{
			get { return width; }
			set { changed |= width != value; width = value; }
		}

		public int Height
		{
			get { return height; }
			set { changed |= height != value; height = value; }
		}

		public bool Maximized
		{
			get { return maximized; }
			set { changed |= maximized != value; maximized = value; }
		}

		public bool Changed
		{
			get { return changed; }
		}

		public void ResetChanged()
		{
			changed = false;
		}
	}
}
