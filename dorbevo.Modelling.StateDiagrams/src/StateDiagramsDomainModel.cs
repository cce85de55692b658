/*
 * Registers a state-diagram domain model with the Visual Studio Modeling SDK store. It lists the
 * model's element, relationship, shape, connector and rule types, its domain properties with their
 * handlers, and the roles of its relationships. New elements and links are built by two factory
 * methods: each maps the requested type to an index through a static dictionary that is filled on
 * first use, then switches on that index to call the matching constructor. Unknown types raise an
 * ArgumentException whose text comes from one shared, lazily created ResourceManager. Copy and
 * delete closures chain this model's filter with the design surface's filter, and two static
 * helpers enable or disable the three diagram rules as a group.
 */
using System;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;

namespace dorbevo.Modelling.StateDiagrams
{
	#region Domain model

	#region StateDiagramsDomainModel domain model class

	/// <summary>
	/// DomainModel StateDiagramsDomainModel.
	/// </summary>
	[CLSCompliant(true)]
	[DomainObjectId("ca29a5c1-b167-4443-b2c7-042a3b162fe8")]
	[DisplayNameResource("dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel.DisplayName", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel.Description", typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel), "dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
	public class StateDiagramsDomainModel : DomainModel
	{
		#region Constructor, domain model Id

		/// <summary>
		/// StateDiagramsDomainModel domain model Id.
		/// </summary>
		public static readonly System.Guid DomainModelId = new System.Guid(0xca29a5c1, 0xb167, 0x4443, 0xb2, 0xc7, 0x4, 0x2a, 0x3b, 0x16, 0x2f, 0xe8);

		/// <summary>
		/// StateDiagramsDomainModel domain model constructor.
		/// </summary>
		public StateDiagramsDomainModel(Store store) : base(store, DomainModelId)
		{
		}

		#endregion

		#region Domain model reflection

		/// <summary>
		/// Returns a list of types extended by this domain model.
		/// </summary>
		sealed protected override System.Type[] GetGeneratedDomainModelTypes()
		{
			// The array mixes model classes, relationships, the diagram, its shapes and
			// connectors, and the three rule types that EnableDiagramRules and DisableDiagramRules
			// switch. It also holds types that CreateElement does not build, such as NamedElement,
			// FlowElement, AbstractGeometryShape and AbstractImageShape. A type added to the model
			// needs an entry here, and in the factory map if it should be creatable.
			return new System.Type[] {
				typeof(global::dorbevo.Modelling.StateDiagrams.NamedElement),
				typeof(global::dorbevo.Modelling.StateDiagrams.StateGraph),
				typeof(global::dorbevo.Modelling.StateDiagrams.FlowElement),
				typeof(global::dorbevo.Modelling.StateDiagrams.State),
				typeof(global::dorbevo.Modelling.StateDiagrams.StartPoint),
				typeof(global::dorbevo.Modelling.StateDiagrams.EndPoint),
				typeof(global::dorbevo.Modelling.StateDiagrams.Synchronization),
				typeof(global::dorbevo.Modelling.StateDiagrams.Comment),
				typeof(global::dorbevo.Modelling.StateDiagrams.ConditionState),
				typeof(global::dorbevo.Modelling.StateDiagrams.Flow),
				typeof(global::dorbevo.Modelling.StateDiagrams.StateGraphHasComments),
				typeof(global::dorbevo.Modelling.StateDiagrams.CommentReferencesSubjects),
				typeof(global::dorbevo.Modelling.StateDiagrams.StateGraphHasFlowElements),
				typeof(global::dorbevo.Modelling.StateDiagrams.StateContainsFlowElements),
				typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagram),
				typeof(global::dorbevo.Modelling.StateDiagrams.CommentConnector),
				typeof(global::dorbevo.Modelling.StateDiagrams.FlowConnector),
				typeof(global::dorbevo.Modelling.StateDiagrams.StateShape),
				typeof(global::dorbevo.Modelling.StateDiagrams.CommentBoxShape),
				typeof(global::dorbevo.Modelling.StateDiagrams.SyncBarShape),
				typeof(global::dorbevo.Modelling.StateDiagrams.AbstractGeometryShape),
				typeof(global::dorbevo.Modelling.StateDiagrams.EndShape),
				typeof(global::dorbevo.Modelling.StateDiagrams.StartShape),
				typeof(global::dorbevo.Modelling.StateDiagrams.AbstractImageShape),
				typeof(global::dorbevo.Modelling.StateDiagrams.ConditionStateShape),
				typeof(global::dorbevo.Modelling.StateDiagrams.FixUpDiagram),
				typeof(global::dorbevo.Modelling.StateDiagrams.DecoratorPropertyChanged),
				typeof(global::dorbevo.Modelling.StateDiagrams.ConnectorRolePlayerChanged),
			};
		}

		/// <summary>
		/// Returns a list of properties implemented by this domain model.
		/// </summary>
		sealed protected override DomainModel.DomainMemberInfo[] GetGeneratedDomainProperties()
		{
			// Each entry ties four things: the owning class, the property name as a string, that
			// property's Guid id, and the nested handler type that gets and sets the value. All
			// four must describe the same property. For example, Flow's "Guard" entry pairs
			// Flow.GuardDomainPropertyId with Flow.GuardPropertyHandler. StateShape's FillColor is
			// the only shape property listed.
			return new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo[] {
				new DomainModel.DomainMemberInfo(typeof(global::dorbevo.Modelling.StateDiagrams.NamedElement), "Name",NamedElement.NameDomainPropertyId, typeof(global::dorbevo.Modelling.StateDiagrams.NamedElement.NamePropertyHandler)),
				new DomainModel.DomainMemberInfo(typeof(global::dorbevo.Modelling.StateDiagrams.NamedElement), "Description",NamedElement.DescriptionDomainPropertyId, typeof(global::dorbevo.Modelling.StateDiagrams.NamedElement.DescriptionPropertyHandler)),
				new DomainModel.DomainMemberInfo(typeof(global::dorbevo.Modelling.StateDiagrams.StateGraph), "TargetClass",StateGraph.TargetClassDomainPropertyId, typeof(global::dorbevo.Modelling.StateDiagrams.StateGraph.TargetClassPropertyHandler)),
				new DomainModel.DomainMemberInfo(typeof(global::dorbevo.Modelling.StateDiagrams.State), "Sort",State.SortDomainPropertyId, typeof(global::dorbevo.Modelling.StateDiagrams.State.SortPropertyHandler)),
				new DomainModel.DomainMemberInfo(typeof(global::dorbevo.Modelling.StateDiagrams.State), "EntryAction",State.EntryActionDomainPropertyId, typeof(global::dorbevo.Modelling.StateDiagrams.State.EntryActionPropertyHandler)),
				new DomainModel.DomainMemberInfo(typeof(global::dorbevo.Modelling.StateDiagrams.State), "ExitAction",State.ExitActionDomainPropertyId, typeof(global::dorbevo.Modelling.StateDiagrams.State.ExitActionPropertyHandler)),
				new DomainModel.DomainMemberInfo(typeof(global::dorbevo.Modelling.StateDiagrams.State), "HasEntryAction",State.HasEntryActionDomainPropertyId, typeof(global::dorbevo.Modelling.StateDiagrams.State.HasEntryActionPropertyHandler)),
				new DomainModel.DomainMemberInfo(typeof(global::dorbevo.Modelling.StateDiagrams.State), "HasExitAction",State.HasExitActionDomainPropertyId, typeof(global::dorbevo.Modelling.StateDiagrams.State.HasExitActionPropertyHandler)),
				new DomainModel.DomainMemberInfo(typeof(global::dorbevo.Modelling.StateDiagrams.State), "EntryActionLabel",State.EntryActionLabelDomainPropertyId, typeof(global::dorbevo.Modelling.StateDiagrams.State.EntryActionLabelPropertyHandler)),
				new DomainModel.DomainMemberInfo(typeof(global::dorbevo.Modelling.StateDiagrams.State), "ExitActionLabel",State.ExitActionLabelDomainPropertyId, typeof(global::dorbevo.Modelling.StateDiagrams.State.ExitActionLabelPropertyHandler)),
				new DomainModel.DomainMemberInfo(typeof(global::dorbevo.Modelling.StateDiagrams.Comment), "Text",Comment.TextDomainPropertyId, typeof(global::dorbevo.Modelling.StateDiagrams.Comment.TextPropertyHandler)),
				new DomainModel.DomainMemberInfo(typeof(global::dorbevo.Modelling.StateDiagrams.Flow), "Guard",Flow.GuardDomainPropertyId, typeof(global::dorbevo.Modelling.StateDiagrams.Flow.GuardPropertyHandler)),
				new DomainModel.DomainMemberInfo(typeof(global::dorbevo.Modelling.StateDiagrams.Flow), "Effect",Flow.EffectDomainPropertyId, typeof(global::dorbevo.Modelling.StateDiagrams.Flow.EffectPropertyHandler)),
				new DomainModel.DomainMemberInfo(typeof(global::dorbevo.Modelling.StateDiagrams.Flow), "HasEventOrGuard",Flow.HasEventOrGuardDomainPropertyId, typeof(global::dorbevo.Modelling.StateDiagrams.Flow.HasEventOrGuardPropertyHandler)),
				new DomainModel.DomainMemberInfo(typeof(global::dorbevo.Modelling.StateDiagrams.Flow), "HasEffect",Flow.HasEffectDomainPropertyId, typeof(global::dorbevo.Modelling.StateDiagrams.Flow.HasEffectPropertyHandler)),
				new DomainModel.DomainMemberInfo(typeof(global::dorbevo.Modelling.StateDiagrams.Flow), "EventAndGuardLabel",Flow.EventAndGuardLabelDomainPropertyId, typeof(global::dorbevo.Modelling.StateDiagrams.Flow.EventAndGuardLabelPropertyHandler)),
				new DomainModel.DomainMemberInfo(typeof(global::dorbevo.Modelling.StateDiagrams.Flow), "EffectLabel",Flow.EffectLabelDomainPropertyId, typeof(global::dorbevo.Modelling.StateDiagrams.Flow.EffectLabelPropertyHandler)),
				new DomainModel.DomainMemberInfo(typeof(global::dorbevo.Modelling.StateDiagrams.Flow), "EventGuardEffectLabel",Flow.EventGuardEffectLabelDomainPropertyId, typeof(global::dorbevo.Modelling.StateDiagrams.Flow.EventGuardEffectLabelPropertyHandler)),
				new DomainModel.DomainMemberInfo(typeof(global::dorbevo.Modelling.StateDiagrams.StateShape), "FillColor",StateShape.FillColorDomainPropertyId, typeof(global::dorbevo.Modelling.StateDiagrams.StateShape.FillColorPropertyHandler)),
			};
		}

		/// <summary>
		/// Returns a list of roles implemented by this domain model.
		/// </summary>
		sealed protected override DomainModel.DomainRolePlayerInfo[] GetGeneratedDomainRoles()
		{
			// Every relationship contributes two entries, one per role, giving ten entries for the
			// five relationships. Flow names its roles FlowFrom and FlowTo. The other four
			// relationships name each role after the class that plays it, such as StateGraph and
			// Comment.
			return new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainRolePlayerInfo[] {
				new DomainModel.DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.StateDiagrams.Flow), "FlowFrom",Flow.FlowFromDomainRoleId),
				new DomainModel.DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.StateDiagrams.Flow), "FlowTo",Flow.FlowToDomainRoleId),
				new DomainModel.DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.StateDiagrams.StateGraphHasComments), "StateGraph",StateGraphHasComments.StateGraphDomainRoleId),
				new DomainModel.DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.StateDiagrams.StateGraphHasComments), "Comment",StateGraphHasComments.CommentDomainRoleId),
				new DomainModel.DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.StateDiagrams.CommentReferencesSubjects), "Comment",CommentReferencesSubjects.CommentDomainRoleId),
				new DomainModel.DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.StateDiagrams.CommentReferencesSubjects), "Subject",CommentReferencesSubjects.SubjectDomainRoleId),
				new DomainModel.DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.StateDiagrams.StateGraphHasFlowElements), "StateGraph",StateGraphHasFlowElements.StateGraphDomainRoleId),
				new DomainModel.DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.StateDiagrams.StateGraphHasFlowElements), "FlowElement",StateGraphHasFlowElements.FlowElementDomainRoleId),
				new DomainModel.DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.StateDiagrams.StateContainsFlowElements), "State",StateContainsFlowElements.StateDomainRoleId),
				new DomainModel.DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.StateDiagrams.StateContainsFlowElements), "FlowElement",StateContainsFlowElements.FlowElementDomainRoleId),
			};
		}
		#endregion

		#region Factory methods

		/// <summary>
		/// Create a new element.
		/// </summary>
		public sealed override Microsoft.VisualStudio.Modeling.ModelElement CreateElement(global::Microsoft.VisualStudio.Modeling.Partition partition, global::System.Type elementType, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
		{
			// Rejecting null here reports the parameter as "elementType". The dictionary lookup
			// below would otherwise throw with its own "key" parameter name.
			if (elementType == null)
				throw new global::System.ArgumentNullException("elementType");
			// The map is static, so it is built once on the first call and reused by later calls
			// from every instance of the model.
			if (createElementMap == null)
			{
				createElementMap = new global::System.Collections.Generic.Dictionary<System.Type, int>(20);
				// Each index must equal the case label below that constructs the same type. Only
				// concrete, creatable types are listed. A type that is only in the reflection
				// list, such as NamedElement or a relationship, fails the lookup and gets the
				// exception below.
				createElementMap.Add(typeof(global::dorbevo.Modelling.StateDiagrams.StateGraph), 0);
				createElementMap.Add(typeof(global::dorbevo.Modelling.StateDiagrams.State), 1);
				createElementMap.Add(typeof(global::dorbevo.Modelling.StateDiagrams.StartPoint), 2);
				createElementMap.Add(typeof(global::dorbevo.Modelling.StateDiagrams.EndPoint), 3);
				createElementMap.Add(typeof(global::dorbevo.Modelling.StateDiagrams.Synchronization), 4);
				createElementMap.Add(typeof(global::dorbevo.Modelling.StateDiagrams.Comment), 5);
				createElementMap.Add(typeof(global::dorbevo.Modelling.StateDiagrams.ConditionState), 6);
				createElementMap.Add(typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagram), 7);
				createElementMap.Add(typeof(global::dorbevo.Modelling.StateDiagrams.CommentConnector), 8);
				createElementMap.Add(typeof(global::dorbevo.Modelling.StateDiagrams.FlowConnector), 9);
				createElementMap.Add(typeof(global::dorbevo.Modelling.StateDiagrams.StateShape), 10);
				createElementMap.Add(typeof(global::dorbevo.Modelling.StateDiagrams.CommentBoxShape), 11);
				createElementMap.Add(typeof(global::dorbevo.Modelling.StateDiagrams.SyncBarShape), 12);
				createElementMap.Add(typeof(global::dorbevo.Modelling.StateDiagrams.EndShape), 13);
				createElementMap.Add(typeof(global::dorbevo.Modelling.StateDiagrams.StartShape), 14);
				createElementMap.Add(typeof(global::dorbevo.Modelling.StateDiagrams.ConditionStateShape), 15);
			}
			int index;
			// For example, typeof(State) is found with index 1, and case 1 returns a new State
			// built from the given partition and property assignments.
			if (!createElementMap.TryGetValue(elementType, out index))
			{
				// The "UnrecognizedElementType" resource string is formatted in the current
				// culture, with the requested type's short Name filling its placeholder.
				string message = string.Format(global::System.Globalization.CultureInfo.CurrentCulture,
					global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel.
					SingletonResourceManager.GetString("UnrecognizedElementType"),
					elementType.Name);
				throw new global::System.ArgumentException(message, "elementType");
			}
			// Each case passes the partition and property assignments straight to the element's
			// constructor, so setting the initial property values is left to that class.
			switch(index)
			{
				case 0:
					return new global::dorbevo.Modelling.StateDiagrams.StateGraph(partition, propertyAssignments);
				case 1:
					return new global::dorbevo.Modelling.StateDiagrams.State(partition, propertyAssignments);
				case 2:
					return new global::dorbevo.Modelling.StateDiagrams.StartPoint(partition, propertyAssignments);
				case 3:
					return new global::dorbevo.Modelling.StateDiagrams.EndPoint(partition, propertyAssignments);
				case 4:
					return new global::dorbevo.Modelling.StateDiagrams.Synchronization(partition, propertyAssignments);
				case 5:
					return new global::dorbevo.Modelling.StateDiagrams.Comment(partition, propertyAssignments);
				case 6:
					return new global::dorbevo.Modelling.StateDiagrams.ConditionState(partition, propertyAssignments);
				case 7:
					return new global::dorbevo.Modelling.StateDiagrams.StateDiagram(partition, propertyAssignments);
				case 8:
					return new global::dorbevo.Modelling.StateDiagrams.CommentConnector(partition, propertyAssignments);
				case 9:
					return new global::dorbevo.Modelling.StateDiagrams.FlowConnector(partition, propertyAssignments);
				case 10:
					return new global::dorbevo.Modelling.StateDiagrams.StateShape(partition, propertyAssignments);
				case 11:
					return new global::dorbevo.Modelling.StateDiagrams.CommentBoxShape(partition, propertyAssignments);
				case 12:
					return new global::dorbevo.Modelling.StateDiagrams.SyncBarShape(partition, propertyAssignments);
				case 13:
					return new global::dorbevo.Modelling.StateDiagrams.EndShape(partition, propertyAssignments);
				case 14:
					return new global::dorbevo.Modelling.StateDiagrams.StartShape(partition, propertyAssignments);
				case 15:
					return new global::dorbevo.Modelling.StateDiagrams.ConditionStateShape(partition, propertyAssignments);
			}
			// The map holds indices 0 to 15, and each has a case above. A found index therefore
			// returns before this line, and it is reached only if the map and the switch stop
			// matching.
			return null;
		}
		/// <summary>
		/// Shared by all model instances, and null until CreateElement first runs.
		/// </summary>
		private static global::System.Collections.Generic.Dictionary<System.Type, int> createElementMap;

		/// <summary>
		/// Create a new element link.
		/// </summary>
		public sealed override Microsoft.VisualStudio.Modeling.ElementLink CreateElementLink(global::Microsoft.VisualStudio.Modeling.Partition partition, global::System.Type elementLinkType, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
		{
			if (elementLinkType == null)
				throw new global::System.ArgumentNullException("elementLinkType");
			// A link is created with its role players, so a null role array is rejected before the
			// type lookup. The property assignments are handed to the constructor as given.
			if (roleAssignments == null)
				throw new global::System.ArgumentNullException("roleAssignments");
			if (createElementLinkMap == null)
			{
				// There are five link types with indices 0 to 4, and each index is matched by a
				// case in the switch below.
				createElementLinkMap = new global::System.Collections.Generic.Dictionary<System.Type, int>(5);
				createElementLinkMap.Add(typeof(global::dorbevo.Modelling.StateDiagrams.Flow), 0);
				createElementLinkMap.Add(typeof(global::dorbevo.Modelling.StateDiagrams.StateGraphHasComments), 1);
				createElementLinkMap.Add(typeof(global::dorbevo.Modelling.StateDiagrams.CommentReferencesSubjects), 2);
				createElementLinkMap.Add(typeof(global::dorbevo.Modelling.StateDiagrams.StateGraphHasFlowElements), 3);
				createElementLinkMap.Add(typeof(global::dorbevo.Modelling.StateDiagrams.StateContainsFlowElements), 4);
			}
			int index;
			// For example, typeof(Flow) maps to index 0. The Flow constructor then receives the
			// role assignments that name the states it connects, through its FlowFrom and FlowTo
			// roles.
			if (!createElementLinkMap.TryGetValue(elementLinkType, out index))
			{
				string message = string.Format(global::System.Globalization.CultureInfo.CurrentCulture,
					global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel.
					SingletonResourceManager.GetString("UnrecognizedElementLinkType"),
					elementLinkType.Name);
				// The message comes from the "UnrecognizedElementLinkType" resource string with
				// the link type's Name inserted. Element types such as State are not in this map
				// and end up here.
				throw new global::System.ArgumentException(message, "elementLinkType");
			}
			switch(index)
			{
				case 0:
					return new global::dorbevo.Modelling.StateDiagrams.Flow(partition, roleAssignments, propertyAssignments);
				case 1:
					return new global::dorbevo.Modelling.StateDiagrams.StateGraphHasComments(partition, roleAssignments, propertyAssignments);
				case 2:
					return new global::dorbevo.Modelling.StateDiagrams.CommentReferencesSubjects(partition, roleAssignments, propertyAssignments);
				case 3:
					return new global::dorbevo.Modelling.StateDiagrams.StateGraphHasFlowElements(partition, roleAssignments, propertyAssignments);
				case 4:
					return new global::dorbevo.Modelling.StateDiagrams.StateContainsFlowElements(partition, roleAssignments, propertyAssignments);
			}
			// Reached only if an index from the map has no matching case. With the current five
			// entries, every found index returns above.
			return null;
		}
		/// <summary>
		/// Static and filled lazily, like the element map, and shared by all instances.
		/// </summary>
		private static global::System.Collections.Generic.Dictionary<System.Type, int> createElementLinkMap;

		#endregion

		#region Resource manager
		/// <summary>
		/// The ResourceManager holding the resources for the loc, res and txt strings.
		/// </summary>
		public const string ResourceBaseName = @"dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx";

		/// <summary>
		/// The ResourceManager holding the resources.
		/// </summary>
		public override System.Resources.ResourceManager ResourceManager
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The instance property returns the static manager, so every model instance and
				// the factory error messages read from the same ResourceManager.
				return SingletonResourceManager;
			}
		}

		/// <summary>
		/// The singleton ResourceManager holding the resources.
		/// </summary>
		public static System.Resources.ResourceManager SingletonResourceManager
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Created on first access from ResourceBaseName and the assembly that holds this
				// class, then cached in the static field.
				if (resourceManager == null)
				{
					resourceManager = new global::System.Resources.ResourceManager(ResourceBaseName, typeof(global::dorbevo.Modelling.StateDiagrams.StateDiagramsDomainModel).Assembly);
				}
				return resourceManager;
			}
		}
		private static global::System.Resources.ResourceManager resourceManager;
		#endregion

		#region Settings and capabilities

		#region Closures

		/// <summary>
		/// Get the requested closure filter.
		/// </summary>
		public override IElementVisitorFilter GetClosureFilter(ClosureType type, System.Collections.Generic.ICollection<ModelElement> rootElements)
		{
			// Only copy and delete closures get custom filters. Any other closure type goes to the
			// base class unchanged, with the same root elements.
			switch (type)
			{
				case ClosureType.CopyClosure:
					return CopyClosure;
				case ClosureType.DeleteClosure:
					return DeleteClosure;
			}
			return base.GetClosureFilter(type, rootElements);
		}

		private static Microsoft.VisualStudio.Modeling.IElementVisitorFilter CopyClosure
		{
			get
			{
				// Built once and cached in a static field. The chain adds this model's copy
				// closure first and the design surface's core copy closure second. Together they
				// decide which related elements travel with a copied selection.
				if (copyClosure == null)
				{
					ChainingElementVisitorFilter copyFilter = new ChainingElementVisitorFilter();
					copyFilter.AddFilter(new StateDiagramsCopyClosure());
					copyFilter.AddFilter(new global::Microsoft.VisualStudio.Modeling.Diagrams.CoreDesignSurfaceCopyClosure());
					copyClosure = copyFilter;
				}
				return copyClosure;
			}
		}
		private static global::Microsoft.VisualStudio.Modeling.IElementVisitorFilter copyClosure;

		/// <summary>
		/// Mirrors CopyClosure for deletion. The model's delete closure comes first, then the
		/// design surface's core delete closure, and the result is cached in removeClosure.
		/// </summary>
		private static Microsoft.VisualStudio.Modeling.IElementVisitorFilter DeleteClosure
		{
			get
			{
				if (removeClosure == null)
				{
					ChainingElementVisitorFilter removeFilter = new ChainingElementVisitorFilter();
					removeFilter.AddFilter(new StateDiagramsDeleteClosure());
					removeFilter.AddFilter(new global::Microsoft.VisualStudio.Modeling.Diagrams.CoreDesignSurfaceDeleteClosure());
					removeClosure = removeFilter;
				}
				return removeClosure;
			}
		}
		private static global::Microsoft.VisualStudio.Modeling.IElementVisitorFilter removeClosure;
		#endregion

		#region Custom DomainModel types

		/// <summary>
		/// Returns a list of types for the extensions defined in this .dsl.
		/// </summary>
		protected override System.Type[] GetCustomDomainModelTypes()
		{
			// Registers the two hand-written shape rules. One of them,
			// StateShapeInlineChangesRule, fires inline on NodeShape property changes. It skips
			// shapes that StateShapeBoundsRule reports as deserializing, and records shapes whose
			// AbsoluteBounds changed in the set that StateShapeChangesRule.MovingShapes returns
			// for the store.
			return new System.Type[] {
			typeof(global::dorbevo.Modelling.StateDiagrams.StateShapeChangesRule),
			typeof(global::dorbevo.Modelling.StateDiagrams.StateShapeInlineChangesRule),
			};
		}
		#endregion

		#region Methods for enabling and disabling rules
		/// <summary>
		/// Enables all rules defined for this diagram.
		/// </summary>
		public static void EnableDiagramRules(Store store)
		{
			// The store is checked first because its RuleManager is read right after.
			if (store == null)
				throw new global::System.ArgumentNullException("store");
			// This acts on the same three rule types as DisableDiagramRules, so a disable followed
			// by an enable restores them. The two custom shape rules above are not affected by
			// either method.
			RuleManager ruleManager = store.RuleManager;
			ruleManager.EnableRule(typeof(global::dorbevo.Modelling.StateDiagrams.FixUpDiagram));
			ruleManager.EnableRule(typeof(global::dorbevo.Modelling.StateDiagrams.DecoratorPropertyChanged));
			ruleManager.EnableRule(typeof(global::dorbevo.Modelling.StateDiagrams.ConnectorRolePlayerChanged));
		}

		/// <summary>
		/// Disables all rules defined for this diagram.
		/// </summary>
		public static void DisableDiagramRules(Store store)
		{
			// Undoes EnableDiagramRules for the same three rules on this store's RuleManager,
			// leaving any other rules as they are.
			if (store == null)
				throw new global::System.ArgumentNullException("store");
			RuleManager ruleManager = store.RuleManager;
			ruleManager.DisableRule(typeof(global::dorbevo.Modelling.StateDiagrams.FixUpDiagram));
			ruleManager.DisableRule(typeof(global::dorbevo.Modelling.StateDiagrams.DecoratorPropertyChanged));
			ruleManager.DisableRule(typeof(global::dorbevo.Modelling.StateDiagrams.ConnectorRolePlayerChanged));
		}
		#endregion

		#endregion
	}
	#endregion

	#endregion
}
