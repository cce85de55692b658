using System;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Diagrams.ExtensionEnablement;

namespace dorbevo.Modelling.Components
{
	/// <summary>
	/// ChangeRule on the Connection class.
	/// ElementPropertyChanged method is called whenever an element's
	/// property is changed.
	/// This method calls the UpdateDecoratorHostShapes method to
	/// repaint the decorator.
	/// </summary>
	[RuleOn(typeof(Connection), InitiallyDisabled = true)]
	internal sealed class DecoratorPropertyChanged : ChangeRule
	{
		/// <summary>
		/// Called when slots values are changed, decorators get updated
		/// </summary>
		/// <param name="e">Event args</param>
		public override void ElementPropertyChanged(ElementPropertyChangedEventArgs e)
		{
			if (e == null)
			{
				throw new ArgumentNullException("e");
			}
			// Each role-name property has its own decorator, so only the changed label is redrawn.
			if (e.DomainProperty.Id == Connection.SourceRoleNameDomainPropertyId)
			{
				Decorator decorator = AssociationLink.FindAssociationLinkDecorator("SourceRoleName");

				// A null decorator means no shape map shows this label, so there is nothing to
				// refresh.
				if (decorator != null)
				{
					// Refreshes every connector shape of the changed Connection that hosts this
					// decorator.
					decorator.UpdateDecoratorHostShapes(e.ModelElement, Connection.DomainClassId);
				}
			}
			else if (e.DomainProperty.Id == Connection.TargetRoleNameDomainPropertyId)
			{
				Decorator decorator = AssociationLink.FindAssociationLinkDecorator("TargetRoleName");

				if (decorator != null)
				{
					decorator.UpdateDecoratorHostShapes(e.ModelElement, Connection.DomainClassId);
				}
			}
		}
	}
}
