namespace BRIRALIX.Drayage.TallaVio.Mobile.Helpers.Behaviors
{
	using System;
	using System.Reflection;
	using System.Windows.Input;
	using Xamarin.Forms;

	/// <summary>
	/// Runs Command, with the event arguments as parameter, each time the event named EventName of
	/// the attached view is raised.
	/// </summary>
	public class EventToCommandBehavior : BindableBehavior<View>
	{
		public static readonly BindableProperty EventNameProperty =
			BindableProperty.Create(nameof(EventName), typeof(string), typeof(EventToCommandBehavior), null);

		public static readonly BindableProperty CommandProperty =
			BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(EventToCommandBehavior), null);

		private EventInfo _eventInfo;

		private Delegate _handler;

		public string EventName
		{
			get { return (string)this.GetValue(EventNameProperty); }
			set { this.SetValue(EventNameProperty, value); }
		}

		public ICommand Command
		{
			get { return (ICommand)this.GetValue(CommandProperty); }
			set { this.SetValue(CommandProperty, value); }
		}

		/// <summary>
		/// EventName must be set before the behavior is attached; an event the view does not have
		/// throws.
		/// </summary>
		protected override void OnAttachedTo(View visualElement)
		{
			base.OnAttachedTo(visualElement);
			this._eventInfo = visualElement.GetType().GetRuntimeEvent(this.EventName)
				?? throw new ArgumentException($"{visualElement.GetType().Name} has no event named '{this.EventName}'.");
			this._handler = typeof(EventToCommandBehavior).GetTypeInfo().GetDeclaredMethod(nameof(this.OnEvent))
				.CreateDelegate(this._eventInfo.EventHandlerType, this);
			this._eventInfo.AddEventHandler(visualElement, this._handler);
		}

		protected override void OnDetachingFrom(View view)
		{
			this._eventInfo?.RemoveEventHandler(view, this._handler);
			base.OnDetachingFrom(view);
		}

		private void OnEvent(object sender, EventArgs e)
		{
			if (this.Command != null && this.Command.CanExecute(e))
			{
				this.Command.Execute(e);
			}
		}
	}
}
