/*
 * Describes the activity diagram to the modeling Store. It lists the diagram's classes,
 * relationships, shapes and rules, its domain properties and its relationship roles. It also
 * serves as the factory the store calls to build an element or link from its Type. Both factory
 * methods map the Type to an index through a static dictionary filled on first use, then switch on
 * that index to call the matching constructor. A type missing from a map raises ArgumentException
 * with a message from the shared resource manager. Delete requests get a chained closure filter,
 * and EnableDiagramRules turns on the three diagram rules for a given store.
 */
using System;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;

namespace dorbevo.Modelling.ActivityDiagram
{
	#region Domain model

	#region ActivityDomainModel domain model class

	/// <summary>
	/// The activity diagram domain model: its classes, relationships, shapes and diagram rules.
	/// </summary>
	[CLSCompliant(true)]
	[DomainObjectId("51570b71-70a6-4794-835e-9819440193cc")]
	[DisplayNameResource("dorbevo.Modelling.ActivityDiagram.ActivityDomainModel.DisplayName", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.ActivityDiagram.ActivityDomainModel.Description", typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel), "dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx")]
	public class ActivityDomainModel : DomainModel
	{
		#region Constructor, domain model Id

		/// <summary>
		/// ActivityDomainModel domain model Id.
		/// </summary>
		public static readonly System.Guid DomainModelId = new System.Guid(0x51570b71, 0x70a6, 0x4794, 0x83, 0x5e, 0x98, 0x19, 0x44, 0x01, 0x93, 0xcc);

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="store">Store containing the domain model.</param>
		public ActivityDomainModel(Store store) : base(store, DomainModelId)
		{
		}

		#endregion

		#region Domain model reflection

		/// <summary>
		/// Gets the list of generated domain model types (classes, rules, relationships).
		/// </summary>
		/// <returns>List of types.</returns>
		sealed protected override System.Type[] GetGeneratedDomainModelTypes()
		{
			// A type left out here is unknown to the store, even if its class compiles.
			return new System.Type[] {
				typeof(global::dorbevo.Modelling.ActivityDiagram.NamedElement),
				typeof(global::dorbevo.Modelling.ActivityDiagram.FlowGraph),
				typeof(global::dorbevo.Modelling.ActivityDiagram.FlowElement),
				typeof(global::dorbevo.Modelling.ActivityDiagram.ObjectFlowElement),
				typeof(global::dorbevo.Modelling.ActivityDiagram.Task),
				typeof(global::dorbevo.Modelling.ActivityDiagram.StartPoint),
				typeof(global::dorbevo.Modelling.ActivityDiagram.EndPoint),
				typeof(global::dorbevo.Modelling.ActivityDiagram.MergeBranch),
				typeof(global::dorbevo.Modelling.ActivityDiagram.Synchronization),
				typeof(global::dorbevo.Modelling.ActivityDiagram.ObjectInState),
				typeof(global::dorbevo.Modelling.ActivityDiagram.Comment),
				typeof(global::dorbevo.Modelling.ActivityDiagram.Actor),
				typeof(global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors),
				typeof(global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments),
				typeof(global::dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements),
				typeof(global::dorbevo.Modelling.ActivityDiagram.Flow),
				typeof(global::dorbevo.Modelling.ActivityDiagram.ObjectFlow),
				typeof(global::dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects),
				typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDiagram),
				typeof(global::dorbevo.Modelling.ActivityDiagram.TaskShape),
				typeof(global::dorbevo.Modelling.ActivityDiagram.ObjectShape),
				typeof(global::dorbevo.Modelling.ActivityDiagram.ActorSwimLane),
				typeof(global::dorbevo.Modelling.ActivityDiagram.CommentBoxShape),
				typeof(global::dorbevo.Modelling.ActivityDiagram.MergeBranchShape),
				typeof(global::dorbevo.Modelling.ActivityDiagram.StartShape),
				typeof(global::dorbevo.Modelling.ActivityDiagram.EndShape),
				typeof(global::dorbevo.Modelling.ActivityDiagram.SyncBarShape),
				typeof(global::dorbevo.Modelling.ActivityDiagram.FlowConnector),
				typeof(global::dorbevo.Modelling.ActivityDiagram.ObjectFlowConnector),
				typeof(global::dorbevo.Modelling.ActivityDiagram.CommentConnector),
				typeof(global::dorbevo.Modelling.ActivityDiagram.FixUpDiagram),
				typeof(global::dorbevo.Modelling.ActivityDiagram.DecoratorPropertyChanged),
				typeof(global::dorbevo.Modelling.ActivityDiagram.ConnectorRolePlayerChanged),
			};
		}

		/// <summary>
		/// Gets the list of generated domain properties.
		/// </summary>
		/// <returns>List of property data.</returns>
		sealed protected override DomainMemberInfo[] GetGeneratedDomainProperties()
		{
			// Each entry ties a property name on a class to its property id and the handler type
			// that gets and sets its value. Name and Description are registered once, on
			// NamedElement, rather than on each class that has them. Six properties are listed in
			// all.
			return new DomainMemberInfo[] {
				new DomainMemberInfo(typeof(global::dorbevo.Modelling.ActivityDiagram.NamedElement), "Name", NamedElement.NameDomainPropertyId, typeof(global::dorbevo.Modelling.ActivityDiagram.NamedElement.NamePropertyHandler)),
				new DomainMemberInfo(typeof(global::dorbevo.Modelling.ActivityDiagram.NamedElement), "Description", NamedElement.DescriptionDomainPropertyId, typeof(global::dorbevo.Modelling.ActivityDiagram.NamedElement.DescriptionPropertyHandler)),
				new DomainMemberInfo(typeof(global::dorbevo.Modelling.ActivityDiagram.Task), "NestedDiagram", Task.NestedDiagramDomainPropertyId, typeof(global::dorbevo.Modelling.ActivityDiagram.Task.NestedDiagramPropertyHandler)),
				new DomainMemberInfo(typeof(global::dorbevo.Modelling.ActivityDiagram.Task), "Sort", Task.SortDomainPropertyId, typeof(global::dorbevo.Modelling.ActivityDiagram.Task.SortPropertyHandler)),
				new DomainMemberInfo(typeof(global::dorbevo.Modelling.ActivityDiagram.ObjectInState), "State", ObjectInState.StateDomainPropertyId, typeof(global::dorbevo.Modelling.ActivityDiagram.ObjectInState.StatePropertyHandler)),
				new DomainMemberInfo(typeof(global::dorbevo.Modelling.ActivityDiagram.Flow), "Guard", Flow.GuardDomainPropertyId, typeof(global::dorbevo.Modelling.ActivityDiagram.Flow.GuardPropertyHandler)),
			};
		}

		/// <summary>
		/// Gets the list of generated domain roles.
		/// </summary>
		/// <returns>List of role data.</returns>
		sealed protected override DomainRolePlayerInfo[] GetGeneratedDomainRoles()
		{
			// Roles come in pairs, one pair per relationship listed above, each pair naming both
			// ends with their role ids. The pair order is not uniform: Flow lists FlowFrom before
			// FlowTo, while ObjectFlow lists ObjectFlowTo before ObjectFlowFrom.
			return new DomainRolePlayerInfo[] {
				new DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors), "FlowGraph", FlowGraphHasActors.FlowGraphDomainRoleId),
				new DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors), "Actor", FlowGraphHasActors.ActorDomainRoleId),
				new DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments), "FlowGraph", FlowGraphHasComments.FlowGraphDomainRoleId),
				new DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments), "Comment", FlowGraphHasComments.CommentDomainRoleId),
				new DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements), "Actor", ActorHasFlowElements.ActorDomainRoleId),
				new DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements), "FlowElement", ActorHasFlowElements.FlowElementDomainRoleId),
				new DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.ActivityDiagram.Flow), "FlowFrom", Flow.FlowFromDomainRoleId),
				new DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.ActivityDiagram.Flow), "FlowTo", Flow.FlowToDomainRoleId),
				new DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.ActivityDiagram.ObjectFlow), "ObjectFlowTo", ObjectFlow.ObjectFlowToDomainRoleId),
				new DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.ActivityDiagram.ObjectFlow), "ObjectFlowFrom", ObjectFlow.ObjectFlowFromDomainRoleId),
				new DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects), "Comment", CommentReferencesSubjects.CommentDomainRoleId),
				new DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects), "Subject", CommentReferencesSubjects.SubjectDomainRoleId),
			};
		}
		#endregion

		#region Factory methods

		/// <summary>
		/// Creates an element of the given type with the given property assignments.
		/// </summary>
		/// <param name="partition">Partition in which to create the element.</param>
		/// <param name="elementType">Type of the element; abstract classes have no entry.</param>
		/// <param name="propertyAssignments">Domain property id/value pairs.</param>
		/// <returns>The new element.</returns>
		public sealed override ModelElement CreateElement(Partition partition, System.Type elementType, PropertyAssignment[] propertyAssignments)
		{
			// The null check comes before the map lookup so a null type is reported under its own
			// parameter name rather than as a dictionary key error.
			if (elementType == null)
				throw new global::System.ArgumentNullException("elementType");
			// The map is built on first call; lookup is by exact type.
			if (createElementMap == null)
			{
				// Only the 21 concrete classes and shapes are added, with indices 0 to 20.
				// Abstract classes such as NamedElement and FlowElement, relationships and rules
				// have no entry, so a request for any of them fails at the lookup below. Adding a
				// class needs both an Add here and a case with the same index in the switch.
				createElementMap = new global::System.Collections.Generic.Dictionary<System.Type, int>(23);
				createElementMap.Add(typeof(global::dorbevo.Modelling.ActivityDiagram.FlowGraph), 0);
				createElementMap.Add(typeof(global::dorbevo.Modelling.ActivityDiagram.Task), 1);
				createElementMap.Add(typeof(global::dorbevo.Modelling.ActivityDiagram.StartPoint), 2);
				createElementMap.Add(typeof(global::dorbevo.Modelling.ActivityDiagram.EndPoint), 3);
				createElementMap.Add(typeof(global::dorbevo.Modelling.ActivityDiagram.MergeBranch), 4);
				createElementMap.Add(typeof(global::dorbevo.Modelling.ActivityDiagram.Synchronization), 5);
				createElementMap.Add(typeof(global::dorbevo.Modelling.ActivityDiagram.ObjectInState), 6);
				createElementMap.Add(typeof(global::dorbevo.Modelling.ActivityDiagram.Comment), 7);
				createElementMap.Add(typeof(global::dorbevo.Modelling.ActivityDiagram.Actor), 8);
				createElementMap.Add(typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDiagram), 9);
				createElementMap.Add(typeof(global::dorbevo.Modelling.ActivityDiagram.TaskShape), 10);
				createElementMap.Add(typeof(global::dorbevo.Modelling.ActivityDiagram.ObjectShape), 11);
				createElementMap.Add(typeof(global::dorbevo.Modelling.ActivityDiagram.ActorSwimLane), 12);
				createElementMap.Add(typeof(global::dorbevo.Modelling.ActivityDiagram.CommentBoxShape), 13);
				createElementMap.Add(typeof(global::dorbevo.Modelling.ActivityDiagram.MergeBranchShape), 14);
				createElementMap.Add(typeof(global::dorbevo.Modelling.ActivityDiagram.StartShape), 15);
				createElementMap.Add(typeof(global::dorbevo.Modelling.ActivityDiagram.EndShape), 16);
				createElementMap.Add(typeof(global::dorbevo.Modelling.ActivityDiagram.SyncBarShape), 17);
				createElementMap.Add(typeof(global::dorbevo.Modelling.ActivityDiagram.FlowConnector), 18);
				createElementMap.Add(typeof(global::dorbevo.Modelling.ActivityDiagram.ObjectFlowConnector), 19);
				createElementMap.Add(typeof(global::dorbevo.Modelling.ActivityDiagram.CommentConnector), 20);
			}
			int index;
			// The lookup uses the exact runtime type, so a subclass that is not itself listed is
			// rejected even when its base class is listed.
			if (!createElementMap.TryGetValue(elementType, out index))
			{
				// The message comes from the "UnrecognizedElementType" resource string, with the
				// type's short name filled in using the current culture.
				string message = string.Format(global::System.Globalization.CultureInfo.CurrentCulture,
					global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel.SingletonResourceManager.GetString("UnrecognizedElementType"),
					elementType.Name);
				throw new global::System.ArgumentException(message, "elementType");
			}
			// Each index selects one constructor, which receives the partition and the property
			// assignments unchanged. For example, typeof(Task) maps to 1, so a Task is built in
			// the given partition.
			switch(index)
			{
				case 0: return new global::dorbevo.Modelling.ActivityDiagram.FlowGraph(partition, propertyAssignments);
				case 1: return new global::dorbevo.Modelling.ActivityDiagram.Task(partition, propertyAssignments);
				case 2: return new global::dorbevo.Modelling.ActivityDiagram.StartPoint(partition, propertyAssignments);
				case 3: return new global::dorbevo.Modelling.ActivityDiagram.EndPoint(partition, propertyAssignments);
				case 4: return new global::dorbevo.Modelling.ActivityDiagram.MergeBranch(partition, propertyAssignments);
				case 5: return new global::dorbevo.Modelling.ActivityDiagram.Synchronization(partition, propertyAssignments);
				case 6: return new global::dorbevo.Modelling.ActivityDiagram.ObjectInState(partition, propertyAssignments);
				case 7: return new global::dorbevo.Modelling.ActivityDiagram.Comment(partition, propertyAssignments);
				case 8: return new global::dorbevo.Modelling.ActivityDiagram.Actor(partition, propertyAssignments);
				case 9: return new global::dorbevo.Modelling.ActivityDiagram.ActivityDiagram(partition, propertyAssignments);
				case 10: return new global::dorbevo.Modelling.ActivityDiagram.TaskShape(partition, propertyAssignments);
				case 11: return new global::dorbevo.Modelling.ActivityDiagram.ObjectShape(partition, propertyAssignments);
				case 12: return new global::dorbevo.Modelling.ActivityDiagram.ActorSwimLane(partition, propertyAssignments);
				case 13: return new global::dorbevo.Modelling.ActivityDiagram.CommentBoxShape(partition, propertyAssignments);
				case 14: return new global::dorbevo.Modelling.ActivityDiagram.MergeBranchShape(partition, propertyAssignments);
				case 15: return new global::dorbevo.Modelling.ActivityDiagram.StartShape(partition, propertyAssignments);
				case 16: return new global::dorbevo.Modelling.ActivityDiagram.EndShape(partition, propertyAssignments);
				case 17: return new global::dorbevo.Modelling.ActivityDiagram.SyncBarShape(partition, propertyAssignments);
				case 18: return new global::dorbevo.Modelling.ActivityDiagram.FlowConnector(partition, propertyAssignments);
				case 19: return new global::dorbevo.Modelling.ActivityDiagram.ObjectFlowConnector(partition, propertyAssignments);
				case 20: return new global::dorbevo.Modelling.ActivityDiagram.CommentConnector(partition, propertyAssignments);
			}
			// This is reached only if the map holds an index with no case below. With the table
			// above, indices 0 to 20 each have a case.
			return null;
		}
		/// <summary>
		/// The map is static, so every ActivityDomainModel instance and every store shares one copy
		/// once it is built.
		/// </summary>
		private static global::System.Collections.Generic.Dictionary<System.Type, int> createElementMap;

		/// <summary>
		/// Creates an element link of the given type with the given role and property assignments.
		/// </summary>
		/// <param name="partition">Partition in which to create the link.</param>
		/// <param name="elementLinkType">Type of the link.</param>
		/// <param name="roleAssignments">Role/player pairs.</param>
		/// <param name="propertyAssignments">Domain property id/value pairs.</param>
		/// <returns>The new link.</returns>
		public sealed override ElementLink CreateElementLink(Partition partition, System.Type elementLinkType, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
		{
			if (elementLinkType == null)
				throw new global::System.ArgumentNullException("elementLinkType");
			// Role assignments must be present because every link needs its role players. Property
			// assignments are not checked here and are passed straight to the link constructor.
			if (roleAssignments == null)
				throw new global::System.ArgumentNullException("roleAssignments");
			if (createElementLinkMap == null)
			{
				// The six relationships get indices 0 to 5, matching the cases of the switch
				// below. A relationship missing here cannot be created through this method.
				createElementLinkMap = new global::System.Collections.Generic.Dictionary<System.Type, int>(6);
				createElementLinkMap.Add(typeof(global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors), 0);
				createElementLinkMap.Add(typeof(global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments), 1);
				createElementLinkMap.Add(typeof(global::dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements), 2);
				createElementLinkMap.Add(typeof(global::dorbevo.Modelling.ActivityDiagram.Flow), 3);
				createElementLinkMap.Add(typeof(global::dorbevo.Modelling.ActivityDiagram.ObjectFlow), 4);
				createElementLinkMap.Add(typeof(global::dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects), 5);
			}
			int index;
			// As with elements, the match is by exact type. For example, typeof(Flow) gives 3, but
			// an ObjectFlow request uses its own entry, 4.
			if (!createElementLinkMap.TryGetValue(elementLinkType, out index))
			{
				string message = string.Format(global::System.Globalization.CultureInfo.CurrentCulture,
					global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel.SingletonResourceManager.GetString("UnrecognizedElementLinkType"),
					elementLinkType.Name);
				// The message uses the "UnrecognizedElementLinkType" resource string and the link
				// type's short name.
				throw new global::System.ArgumentException(message, "elementLinkType");
			}
			switch(index)
			{
				case 0: return new global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasActors(partition, roleAssignments, propertyAssignments);
				case 1: return new global::dorbevo.Modelling.ActivityDiagram.FlowGraphHasComments(partition, roleAssignments, propertyAssignments);
				case 2: return new global::dorbevo.Modelling.ActivityDiagram.ActorHasFlowElements(partition, roleAssignments, propertyAssignments);
				case 3: return new global::dorbevo.Modelling.ActivityDiagram.Flow(partition, roleAssignments, propertyAssignments);
				case 4: return new global::dorbevo.Modelling.ActivityDiagram.ObjectFlow(partition, roleAssignments, propertyAssignments);
				case 5: return new global::dorbevo.Modelling.ActivityDiagram.CommentReferencesSubjects(partition, roleAssignments, propertyAssignments);
			}
			// This is reached only if the link map and the switch disagree on an index. With the
			// table above, indices 0 to 5 each have a case.
			return null;
		}
		/// <summary>
		/// The map is static and shared by all instances, like createElementMap.
		/// </summary>
		private static global::System.Collections.Generic.Dictionary<System.Type, int> createElementLinkMap;

		#endregion

		#region Resource manager
		/// <summary>
		/// Base name of the domain model's resources.
		/// </summary>
		public const string ResourceBaseName = @"dorbevo.Modelling.ActivityDiagram.GeneratedCode.DomainModelResx";

		/// <summary>
		/// The domain model's ResourceManager.
		/// </summary>
		public override System.Resources.ResourceManager ResourceManager
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The instance property returns the static singleton, so the store and the factory
				// error messages read from the same ResourceManager.
				return SingletonResourceManager;
			}
		}

		/// <summary>
		/// The resource manager shared by everything in this domain model, made on first access.
		/// </summary>
		public static System.Resources.ResourceManager SingletonResourceManager
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				if (resourceManager == null)
				{
					// Resources are looked up by ResourceBaseName in the assembly that holds this
					// class. The manager is created on first access and then reused.
					resourceManager = new global::System.Resources.ResourceManager(ResourceBaseName, typeof(global::dorbevo.Modelling.ActivityDiagram.ActivityDomainModel).Assembly);
				}
				return resourceManager;
			}
		}
		private static global::System.Resources.ResourceManager resourceManager;
		#endregion

		#region Closures

		/// <summary>
		/// The delete closure is ActivityDeleteClosure chained with the design surface's; there is
		/// no copy closure of this model, so a copy follows the roles' own flags.
		/// </summary>
		public override IElementVisitorFilter GetClosureFilter(ClosureType type, System.Collections.Generic.ICollection<ModelElement> rootElements)
		{
			// Only the delete closure is replaced. Every other closure type, including copy, falls
			// through to the base class. rootElements is not consulted for deletes.
			switch (type)
			{
				case ClosureType.DeleteClosure:
					return DeleteClosure;
			}
			return base.GetClosureFilter(type, rootElements);
		}

		/// <summary>
		/// The filter is built once and then reused for every delete in every store.
		/// </summary>
		private static IElementVisitorFilter DeleteClosure
		{
			get
			{
				if (removeClosure == null)
				{
					// The chained filter lets more than one filter take part in deciding what a
					// delete also removes.
					ChainingElementVisitorFilter removeFilter = new ChainingElementVisitorFilter();
					// The model's own filter is added first, ahead of the design surface's filter.
					removeFilter.AddFilter(new ActivityDeleteClosure());
					// The design surface's filter brings in the diagram side, so shapes and
					// connectors take part in a delete alongside their model elements.
					removeFilter.AddFilter(new global::Microsoft.VisualStudio.Modeling.Diagrams.CoreDesignSurfaceDeleteClosure());
					// The field is assigned only after both filters have been added, so a later
					// caller never sees a half-built chain.
					removeClosure = removeFilter;
				}
				return removeClosure;
			}
		}
		private static IElementVisitorFilter removeClosure;
		#endregion

		#region Method for enabling rules
		/// <summary>
		/// Enables the diagram rules, which start disabled.
		/// </summary>
		/// <param name="store">Store containing the diagram.</param>
		public static void EnableDiagramRules(Store store)
		{
			// Rules are switched on through the given store's RuleManager, so this must be called
			// for each store that shows a diagram.
			if (store == null)
				throw new global::System.ArgumentNullException("store");
			RuleManager ruleManager = store.RuleManager;
			// Rules are enabled by type. Each of these three is also listed in
			// GetGeneratedDomainModelTypes, so the store knows them before they are turned on.
			ruleManager.EnableRule(typeof(global::dorbevo.Modelling.ActivityDiagram.FixUpDiagram));
			ruleManager.EnableRule(typeof(global::dorbevo.Modelling.ActivityDiagram.DecoratorPropertyChanged));
			// A rule type that is registered but not enabled here stays off, so a new diagram rule
			// needs a line here as well.
			ruleManager.EnableRule(typeof(global::dorbevo.Modelling.ActivityDiagram.ConnectorRolePlayerChanged));
		}
		#endregion
	}
	#endregion

	#endregion
}
