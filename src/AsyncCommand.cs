/*
 * Runs a command's action on a new thread, handing it the dispatcher of the thread that called
 * Execute so it can post work back there.
 */
using System;
using System.Threading;
using System.Windows.Input;
using System.Windows.Threading;

namespace SNMPDiagWPF
{
	public class AsyncCommand : ICommand
	{
		public event EventHandler CanExecuteChanged;
		private Action<Dispatcher> _action;
		private Dispatcher _dispatcher;
		public AsyncCommand(Action<Dispatcher> action)
		{
			this._action = action;
		}
		public void Execute(object parameter)
		{
			// Captured before the new thread starts, because CurrentDispatcher read on that thread
			// would return its own dispatcher instead.
			this._dispatcher = Dispatcher.CurrentDispatcher;
			this.BeginExecute();
		}
		public virtual void BeginExecute()
		{
			Thread t = new Thread(new ThreadStart(this.Execute));
			t.Start();
		}
		private void Execute()
		{
			this._action.Invoke(this._dispatcher);
		}
		public virtual bool CanExecute(object parameter)
		{
			// Always enabled unless a subclass overrides this.
			return true;
		}
		protected virtual void OnCanExecuteChanged()
		{
			if (this.CanExecuteChanged != null)
			{
				this.CanExecuteChanged(this, EventArgs.Empty);
			}
		}
	}
}
