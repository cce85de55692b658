using Microsoft.VisualStudio.Modeling;

namespace dratenix.Dsl
{
	// The diagram rules. They start disabled; dratenixDomainModel.EnableDiagramRules switches them on
	// once a diagram is loaded. For now they only register: the shapes, connectors and compartment
	// rows they keep in step with the model are not built yet.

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
	}

	/// <summary>
	/// Keeps the text decorators of relation connectors in step with the relation's properties.
	/// </summary>
	[RuleOn(typeof(PersistentRelation), InitiallyDisabled = true)]
	internal sealed class DecoratorPropertyChanged : ChangeRule
	{
	}

	/// <summary>
	/// Moves a connector when a role player of its link changes.
	/// </summary>
	[RuleOn(typeof(Association), FireTime = TimeToFire.TopLevelCommit, Priority = 300100, InitiallyDisabled = true)]
	[RuleOn(typeof(Containment), FireTime = TimeToFire.TopLevelCommit, Priority = 300100, InitiallyDisabled = true)]
	[RuleOn(typeof(Generalization), FireTime = TimeToFire.TopLevelCommit, Priority = 300100, InitiallyDisabled = true)]
	[RuleOn(typeof(CommentsReferencePersistentObjectBases), FireTime = TimeToFire.TopLevelCommit, Priority = 300100, InitiallyDisabled = true)]
	internal sealed class ConnectorRolePlayerChanged : RolePlayerChangeRule
	{
	}

	/// <summary>
	/// Adds a row to the Properties or Methods compartment of the class shapes.
	/// </summary>
	[RuleOn(typeof(PersistentObjectBaseHasProperties), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
	[RuleOn(typeof(PersistentObjectBaseHasMethods), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
	internal sealed class CompartmentItemAddRule : AddRule
	{
	}

	/// <summary>
	/// Removes a row from the Properties or Methods compartment of the class shapes.
	/// </summary>
	[RuleOn(typeof(PersistentObjectBaseHasProperties), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
	[RuleOn(typeof(PersistentObjectBaseHasMethods), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
	internal sealed class CompartmentItemDeleteRule : DeleteRule
	{
	}

	/// <summary>
	/// Updates the compartments when a property or method moves to another class.
	/// </summary>
	[RuleOn(typeof(PersistentObjectBaseHasProperties), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
	[RuleOn(typeof(PersistentObjectBaseHasMethods), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
	internal sealed class CompartmentItemRolePlayerChangeRule : RolePlayerChangeRule
	{
	}

	/// <summary>
	/// Reorders the compartment rows when properties or methods are reordered.
	/// </summary>
	[RuleOn(typeof(PersistentObjectBaseHasProperties), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
	[RuleOn(typeof(PersistentObjectBaseHasMethods), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
	internal sealed class CompartmentItemRolePlayerPositionChangeRule : RolePlayerPositionChangeRule
	{
	}

	/// <summary>
	/// Updates a compartment row when its property's NameAndType or its method's Name changes.
	/// </summary>
	[RuleOn(typeof(Property), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
	[RuleOn(typeof(Method), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
	internal sealed class CompartmentItemChangeRule : ChangeRule
	{
	}
}
