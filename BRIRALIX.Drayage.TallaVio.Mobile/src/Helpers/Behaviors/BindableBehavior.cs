namespace BRIRALIX.Drayage.TallaVio.Mobile.Helpers.Behaviors
{
	using Xamarin.Forms;

	/// <summary>
	/// Safe bindable behaviors.
	/// </summary>
	/// <typeparam name="T">
	/// Bindable Object.
	/// </typeparam>
	public class BindableBehavior<T> : Behavior<T> where T : BindableObject
	{
		/// <summary>
		/// Gets the Associated Object.
		/// </summary>
		public T AssociatedObject { get; private set; }

		/// <summary>
		/// On When Attached Method.
		/// </summary>
		/// <param name="visualElement">Visual Element.</param>
		protected override void OnAttachedTo(T visualElement)
		{
			base.OnAttachedTo(visualElement);
			// Must be set before BindingContext is assigned below, because the
			// OnBindingContextChanged override reads AssociatedObject.
			this.AssociatedObject = visualElement;

			// Set the binding context
			if (visualElement.BindingContext != null)
			{
				// Copies the element's context so bindings declared on the behavior resolve
				// against it; the handler below keeps it in step.
				this.BindingContext = visualElement.BindingContext;
			}

			// Update the binding context
			visualElement.BindingContextChanged += this.OnBindingContextChanged;
		}

		private void OnBindingContextChanged(object sender, System.EventArgs e)
		{
			this.OnBindingContextChanged();
		}

		/// <summary>
		/// On When Detached method.
		/// </summary>
		/// <param name="view">
		/// Bindable View.
		/// </param>
		protected override void OnDetachingFrom(T view)
		{
			// Unsubscribing stops the element's event from keeping this behavior referenced after
			// it is detached.
			view.BindingContextChanged -= this.OnBindingContextChanged;
		}

		/// <summary>
		/// Called when [binding context changed].
		/// </summary>
		protected override void OnBindingContextChanged()
		{
			base.OnBindingContextChanged();
			// Re-reads the element's context on every change, so the behavior follows whatever the
			// element is bound to.
			this.BindingContext = this.AssociatedObject.BindingContext;
		}
	}
}
