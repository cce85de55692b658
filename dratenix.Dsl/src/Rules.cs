using System;
using System.Collections.ObjectModel;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dratenix.Dsl
{
	// The diagram rules. They start disabled; dratenixDomainModel.EnableDiagramRules switches them on
	// once a diagram is loaded. They keep the shapes, connectors, compartment rows and connector
	// texts of the diagrams in step with the model.

	/// <summary>
	/// Gives a new element or link its shape or connector on the diagram of its model.
	/// </summary>
	[RuleOn(typeof(PersistentObject), FireTime = TimeToFire.TopLevelCommit, Priority = 300020, InitiallyDisabled = true)]
	[RuleOn(typeof(PersistentRootObject), FireTime = TimeToFire.TopLevelCommit, Priority = 300020, InitiallyDisabled = true)]
	[RuleOn(typeof(Comment), FireTime = TimeToFire.TopLevelCommit, Priority = 300020, InitiallyDisabled = true)]
	[RuleOn(typeof(Association), FireTime = TimeToFire.TopLevelCommit, Priority = 300100, InitiallyDisabled = true)]
	[RuleOn(typeof(Containment), FireTime = TimeToFire.TopLevelCommit, Priority = 300100, InitiallyDisabled = true)]
	[RuleOn(typeof(Generalization), FireTime = TimeToFire.TopLevelCommit, Priority = 300100, InitiallyDisabled = true)]
	[RuleOn(typeof(CommentsReferencePersistentObjectBases), FireTime = TimeToFire.TopLevelCommit, Priority = 300100, InitiallyDisabled = true)]
	internal sealed class FixUpDiagram : AddRule
	{
		public override void ElementAdded(ElementAddedEventArgs e)
		{
			if (e == null)
			{
				throw new ArgumentNullException("e");
			}
			ModelElement element = e.ModelElement;
			// The rule fires at top-level commit, so the element may already be gone again.
			if (element.IsDeleted)
			{
				return;
			}
			ModelElement parent;
			// Links are placed from the shapes of their two ends, elements on their model.
			if (element is ElementLink)
			{
				parent = GetParentForRelationship((ElementLink)element);
			}
			else if (element is PersistentObject)
			{
				parent = ((PersistentObject)element).PersistentObjectModel;
			}
			else if (element is PersistentRootObject)
			{
				parent = ((PersistentRootObject)element).PersistentObjectModel;
			}
			else if (element is Comment)
			{
				parent = ((Comment)element).PersistentObjectModel;
			}
			else
			{
				parent = null;
			}
			// An element not (yet) in a model, or a link whose ends have no shapes, gets none.
			if (parent != null)
			{
				Diagram.FixUpDiagram(parent, element);
			}
		}

		/// <summary>
		/// The model element of the diagram that shows both ends of the link, or null.
		/// </summary>
		private static ModelElement GetParentForRelationship(ElementLink elementLink)
		{
			ReadOnlyCollection<ModelElement> linkedElements = elementLink.LinkedElements;
			if (linkedElements.Count == 2)
			{
				ShapeElement fromShape = GetFirstShape(linkedElements[0]);
				ShapeElement toShape = GetFirstShape(linkedElements[1]);
				if (fromShape != null && toShape != null && fromShape.Diagram != null && fromShape.Diagram == toShape.Diagram)
				{
					return fromShape.Diagram.ModelElement;
				}
			}
			return null;
		}

		private static ShapeElement GetFirstShape(ModelElement element)
		{
			foreach (PresentationElement pel in PresentationViewsSubject.GetPresentation(element))
			{
				ShapeElement shape = pel as ShapeElement;
				if (shape != null)
				{
					return shape;
				}
			}
			return null;
		}
	}

	/// <summary>
	/// Keeps the text decorators of relation connectors in step with the relation's properties.
	/// </summary>
	[RuleOn(typeof(PersistentRelation), InitiallyDisabled = true)]
	internal sealed class DecoratorPropertyChanged : ChangeRule
	{
		public override void ElementPropertyChanged(ElementPropertyChangedEventArgs e)
		{
			if (e == null)
			{
				throw new ArgumentNullException("e");
			}
			string decoratorName;
			if (e.DomainProperty.Id == PersistentRelation.SourceMultiplicityDomainPropertyId)
			{
				decoratorName = "SourceMultiplicity";
			}
			else if (e.DomainProperty.Id == PersistentRelation.TargetMultiplicityDomainPropertyId)
			{
				decoratorName = "TargetMultiplicity";
			}
			else if (e.DomainProperty.Id == PersistentRelation.SourceRoleNameDomainPropertyId)
			{
				decoratorName = "SourceRoleName";
			}
			else if (e.DomainProperty.Id == PersistentRelation.TargetRoleNameDomainPropertyId)
			{
				decoratorName = "TargetRoleName";
			}
			else
			{
				return;
			}
			// An association is drawn by an AssociationConnector, a containment by a
			// ContainmentConnector; both have the four decorators by the same names. A decorator
			// list not built yet means no connector exists whose text could be stale.
			Decorator decorator = e.ModelElement is Association
				? AssociationConnector.FindAssociationConnectorDecorator(decoratorName)
				: ContainmentConnector.FindContainmentConnectorDecorator(decoratorName);
			if (decorator != null)
			{
				decorator.UpdateDecoratorHostShapes(e.ModelElement, PersistentRelation.DomainClassId);
			}
		}
	}

	/// <summary>
	/// Moves a connector when a role player of its link changes; deletes it when the new end has no
	/// shape on the connector's diagram.
	/// </summary>
	[RuleOn(typeof(Association), FireTime = TimeToFire.TopLevelCommit, Priority = 300100, InitiallyDisabled = true)]
	[RuleOn(typeof(Containment), FireTime = TimeToFire.TopLevelCommit, Priority = 300100, InitiallyDisabled = true)]
	[RuleOn(typeof(Generalization), FireTime = TimeToFire.TopLevelCommit, Priority = 300100, InitiallyDisabled = true)]
	[RuleOn(typeof(CommentsReferencePersistentObjectBases), FireTime = TimeToFire.TopLevelCommit, Priority = 300100, InitiallyDisabled = true)]
	internal sealed class ConnectorRolePlayerChanged : RolePlayerChangeRule
	{
		public override void RolePlayerChanged(RolePlayerChangedEventArgs e)
		{
			if (e == null)
			{
				throw new ArgumentNullException("e");
			}
			foreach (PresentationViewsSubject presentationLink in PresentationViewsSubject.GetLinksToPresentation(e.ElementLink))
			{
				BinaryLinkShape connector = presentationLink.Presentation as BinaryLinkShape;
				dratenixDiagram diagram = connector == null ? null : connector.Diagram as dratenixDiagram;
				if (diagram == null)
				{
					continue;
				}
				NodeShape fromShape = null;
				NodeShape toShape = null;
				if (e.NewRolePlayer != null)
				{
					diagram.GetSourceAndTargetForConnector(connector, out fromShape, out toShape);
				}
				if (fromShape != null && toShape != null)
				{
					if (!object.Equals(fromShape, connector.FromShape))
					{
						connector.FromShape = fromShape;
					}
					if (!object.Equals(toShape, connector.ToShape))
					{
						connector.ToShape = toShape;
					}
				}
				else
				{
					// The role was unset, or the new end is not on this diagram.
					connector.Delete();
				}
			}
		}
	}

	/// <summary>
	/// Adds a row to the Properties or Methods compartment of the class shapes.
	/// </summary>
	[RuleOn(typeof(PersistentObjectBaseHasProperties), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
	[RuleOn(typeof(PersistentObjectBaseHasMethods), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
	internal sealed class CompartmentItemAddRule : AddRule
	{
		public override void ElementAdded(ElementAddedEventArgs e)
		{
			if (e == null)
			{
				throw new ArgumentNullException("e");
			}
			if (e.ModelElement.IsDeleted)
			{
				return;
			}
			if (e.ModelElement is PersistentObjectBaseHasProperties)
			{
				UpdateCompartments(((PersistentObjectBaseHasProperties)e.ModelElement).PersistentObjectBase, PersistentObjectBaseShapes.PropertiesCompartment);
			}
			if (e.ModelElement is PersistentObjectBaseHasMethods)
			{
				UpdateCompartments(((PersistentObjectBaseHasMethods)e.ModelElement).PersistentObjectBase, PersistentObjectBaseShapes.MethodsCompartment);
			}
		}

		/// <summary>
		/// Refills the named compartment on every class shape presenting the class (none for a class
		/// that is null or deleted).
		/// </summary>
		internal static void UpdateCompartments(PersistentObjectBase owner, string compartmentName)
		{
			if (owner == null || owner.IsDeleted)
			{
				return;
			}
			foreach (PresentationElement pel in PresentationViewsSubject.GetPresentation(owner))
			{
				CompartmentShape shape = pel as CompartmentShape;
				if (shape == null)
				{
					continue;
				}
				foreach (CompartmentMapping mapping in shape.GetCompartmentMappings())
				{
					if (mapping.CompartmentId == compartmentName)
					{
						mapping.InitializeCompartmentShape(shape);
						break;
					}
				}
			}
		}
	}

	/// <summary>
	/// Removes a row from the Properties or Methods compartment of the class shapes.
	/// </summary>
	[RuleOn(typeof(PersistentObjectBaseHasProperties), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
	[RuleOn(typeof(PersistentObjectBaseHasMethods), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
	internal sealed class CompartmentItemDeleteRule : DeleteRule
	{
		public override void ElementDeleted(ElementDeletedEventArgs e)
		{
			if (e == null)
			{
				throw new ArgumentNullException("e");
			}
			// The deleted link still knows its class; a class deleted with it has no shapes left.
			if (e.ModelElement is PersistentObjectBaseHasProperties)
			{
				CompartmentItemAddRule.UpdateCompartments(((PersistentObjectBaseHasProperties)e.ModelElement).PersistentObjectBase, PersistentObjectBaseShapes.PropertiesCompartment);
			}
			if (e.ModelElement is PersistentObjectBaseHasMethods)
			{
				CompartmentItemAddRule.UpdateCompartments(((PersistentObjectBaseHasMethods)e.ModelElement).PersistentObjectBase, PersistentObjectBaseShapes.MethodsCompartment);
			}
		}
	}

	/// <summary>
	/// Updates the compartments when a property or method moves to another class: the rows of the
	/// new class, and of the old one if the class end changed.
	/// </summary>
	[RuleOn(typeof(PersistentObjectBaseHasProperties), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
	[RuleOn(typeof(PersistentObjectBaseHasMethods), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
	internal sealed class CompartmentItemRolePlayerChangeRule : RolePlayerChangeRule
	{
		public override void RolePlayerChanged(RolePlayerChangedEventArgs e)
		{
			if (e == null)
			{
				throw new ArgumentNullException("e");
			}
			string compartmentName;
			PersistentObjectBase owner;
			if (typeof(PersistentObjectBaseHasProperties).IsAssignableFrom(e.DomainRelationship.ImplementationClass))
			{
				compartmentName = PersistentObjectBaseShapes.PropertiesCompartment;
				owner = ((PersistentObjectBaseHasProperties)e.ElementLink).PersistentObjectBase;
			}
			else if (typeof(PersistentObjectBaseHasMethods).IsAssignableFrom(e.DomainRelationship.ImplementationClass))
			{
				compartmentName = PersistentObjectBaseShapes.MethodsCompartment;
				owner = ((PersistentObjectBaseHasMethods)e.ElementLink).PersistentObjectBase;
			}
			else
			{
				return;
			}
			CompartmentItemAddRule.UpdateCompartments(owner, compartmentName);
			if (e.DomainRole.IsSource)
			{
				CompartmentItemAddRule.UpdateCompartments(e.OldRolePlayer as PersistentObjectBase, compartmentName);
			}
		}
	}

	/// <summary>
	/// Reorders the compartment rows when properties or methods are reordered.
	/// </summary>
	[RuleOn(typeof(PersistentObjectBaseHasProperties), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
	[RuleOn(typeof(PersistentObjectBaseHasMethods), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
	internal sealed class CompartmentItemRolePlayerPositionChangeRule : RolePlayerPositionChangeRule
	{
		public override void RolePlayerPositionChanged(RolePlayerOrderChangedEventArgs e)
		{
			if (e == null)
			{
				throw new ArgumentNullException("e");
			}
			// Only a move among a class's items reorders rows; the class is the source element.
			if (e.CounterpartDomainRole.IsSource)
			{
				return;
			}
			if (typeof(PersistentObjectBaseHasProperties).IsAssignableFrom(e.DomainRelationship.ImplementationClass))
			{
				CompartmentItemAddRule.UpdateCompartments(e.SourceElement as PersistentObjectBase, PersistentObjectBaseShapes.PropertiesCompartment);
			}
			if (typeof(PersistentObjectBaseHasMethods).IsAssignableFrom(e.DomainRelationship.ImplementationClass))
			{
				CompartmentItemAddRule.UpdateCompartments(e.SourceElement as PersistentObjectBase, PersistentObjectBaseShapes.MethodsCompartment);
			}
		}
	}

	/// <summary>
	/// Updates a compartment row when its property's or method's Name changes.
	/// </summary>
	[RuleOn(typeof(Property), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
	[RuleOn(typeof(Method), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
	internal sealed class CompartmentItemChangeRule : ChangeRule
	{
		public override void ElementPropertyChanged(ElementPropertyChangedEventArgs e)
		{
			if (e == null)
			{
				throw new ArgumentNullException("e");
			}
			if (e.DomainProperty.Id != NamedElement.NameDomainPropertyId || e.ModelElement.IsDeleted)
			{
				return;
			}
			if (e.ModelElement is Property)
			{
				CompartmentItemAddRule.UpdateCompartments(((Property)e.ModelElement).PersistentObjectBase, PersistentObjectBaseShapes.PropertiesCompartment);
			}
			if (e.ModelElement is Method)
			{
				CompartmentItemAddRule.UpdateCompartments(((Method)e.ModelElement).PersistentObjectBase, PersistentObjectBaseShapes.MethodsCompartment);
			}
		}
	}
}
