/*
 * Holds the explorer's menu buttons. The single buttons start as FakeOLButton placeholders and
 * their setters ignore null, so those slots never hold null, and the add methods skip null
 * buttons. Setting Position pushes one value to every new-message button; for example, 1 puts each
 * of them at position 1.
 */
namespace NORSALIO.Outlook.Main
{
	using System;
	using System.Collections.Generic;
	using NORSALIO.Outlook.Toolbars;
	
	public class ExplorerMenuButtons: IDisposable
	{
		public IOLButton		MarkAllAsRead
		{
			get { return markAllAsRead; }
			set { 
				if (value != null) 
					markAllAsRead = value;
			}
		}
		
		public IOLButton		SwitchPreviewPane
		{
			get { return switchPreviewPane; }
			set { 
				if (value != null) 
					switchPreviewPane = value;
			}
		}
		
		/// <summary>
		/// Write-only: the value is not stored, only applied to the buttons present at that moment.
		/// </summary>
		public int				Position			{ set { UpdatePosition(value); } }
		
		public List<IPositionedOLButton>		NewMessageButtons		{ get { return newMessageButtons; } }
		
		public List<IOLButton>	StdForwardButtons	{ get { return stdForwardButtons; } }
		
		public IOLButton		Help
		{
			get { return help; }
			set { 
				if (value != null) 
					help = value;
			}
		}
		
		private void UpdatePosition(int position)
		{
			foreach (IPositionedOLButton button in newMessageButtons)
			{
				button.Position = position;
			}
		}
		
		public void AddNewMessage(IPositionedOLButton button)
		{
			if (button != null) 
				newMessageButtons.Add(button);
		}
		
		public void AddStandardForward(IOLButton button)
		{
			if (button != null) 
				stdForwardButtons.Add(button);
		}
		
		/// <summary>
		/// Disposes the mark-all and preview-pane buttons and each button in both lists.
		/// </summary>
		public void Dispose()
		{
			markAllAsRead.Dispose();		
			switchPreviewPane.Dispose();
			foreach (IPositionedOLButton normalButton in newMessageButtons) 
				normalButton.Dispose();
			foreach (IOLButton prioritaryButton in stdForwardButtons) 
				prioritaryButton.Dispose();
		}
		
		private IOLButton						markAllAsRead 		= new FakeOLButton();
		private IOLButton						switchPreviewPane	= new FakeOLButton();
		private List<IPositionedOLButton>		newMessageButtons	= new List<IPositionedOLButton>();
		private List<IOLButton>					stdForwardButtons	= new List<IOLButton>();
		private IOLButton						help				= new FakeOLButton();
	}
}
