namespace dorbevo.Modelling.StateDiagrams
{
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Diagrams;

	/// <summary>
	/// ChangeRules respond to changes in property values, and are used in this domain model
	/// to respond to changes to the EventGuardEffectLabel value of a Flow, to ensure that
	/// the decorators are updated on the connection in the appropriate way.
	/// </summary>
	[RuleOn(typeof(Flow), InitiallyDisabled=true)]
	internal sealed class DecoratorPropertyChanged : ChangeRule
	{
		/// <summary>
		/// ChangeRule: typeof(Flow)
		/// </summary>
		public override void ElementPropertyChanged(ElementPropertyChangedEventArgs e)
		{
			if(e == null)
			{
				throw new global::System.ArgumentNullException("e");
			}
			// Only changes to the label property are handled; other Flow property changes leave
			// the decorators alone.
			if(e.DomainProperty.Id == Flow.EventGuardEffectLabelDomainPropertyId)
			{
				// The lookup goes by decorator name, so the name must match the one registered on
				// the flow connector or the label will not refresh.
				Decorator decorator = FlowConnectorBase.FindFlowConnectorDecorator("EventGuardEffectLabel");
				if(decorator != null)
				{
					// Refreshes the decorator on every connector shape that presents this Flow.
					decorator.UpdateDecoratorHostShapes(e.ModelElement, Flow.DomainClassId);
				}
			}
		}
	}
}
