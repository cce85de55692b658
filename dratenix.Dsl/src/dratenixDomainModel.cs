/*
 * Registers the dratenix domain model with the modeling store. It lists the domain classes,
 * relationships, diagram elements and rules, the domain properties with their handlers, and both
 * roles of every relationship, so the framework can reflect over them. CreateElement and
 * CreateElementLink map a requested type to a constructor through lazily built static
 * type-to-index tables, and throw for any type not listed. A shared ResourceManager supplies the
 * error texts. The copy and delete closures chain the model's own filters ahead of the
 * design-surface filters, and two static methods turn the diagram rules on or off together. The
 * second partial declaration adds the two custom change rules.
 */
using System;
using System.Collections.Generic;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;

namespace dratenix.Dsl
{
	#region dratenixDomainModel domain class
	[DomainObjectId("a12806cd-f806-4487-afa7-152bf1463b17")]
	[DisplayNameResource("dratenix.Dsl.dratenixDomainModel.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dratenix.Dsl.dratenixDomainModel.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	public partial class dratenixDomainModel : DomainModel
	{
		#region Constructor, domain model Id

		/// <summary>
		/// dratenixDomainModel domain model Id.
		/// </summary>
		public static readonly System.Guid DomainModelId = new System.Guid(0xa12806cd, 0xf806, 0x4487, 0xaf, 0xa7, 0x15, 0x2b, 0xf1, 0x46, 0x3b, 0x17);

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="store">Store in which this domain model is to live.</param>
		public dratenixDomainModel(Store store)
			: base(store, DomainModelId)
		{
		}
		#endregion
		#region Domain model reflection

		/// <summary>
		/// Gets the list of generated domain model types (classes, rules, relationships).
		/// </summary>
		/// <returns>List of types.</returns>
		protected sealed override Type[] GetGeneratedDomainModelTypes()
		{
			// The framework reflects over each type here. The last eight entries are the diagram
			// rules that EnableDiagramRules and DisableDiagramRules switch by the same types.
			// NamedElement and PersistentObjectBase appear here but have no entry in
			// createElementMap.
			return new Type[]
			{
				typeof(NamedElement),
				typeof(PersistentObjectModel),
				typeof(PersistentObject),
				typeof(Property),
				typeof(Comment),
				typeof(Method),
				typeof(PersistentObjectBase),
				typeof(PersistentRootObject),
				typeof(Association),
				typeof(PersistentObjectModelHasComments),
				typeof(Generalization),
				typeof(CommentsReferencePersistentObjectBases),
				typeof(PersistentObjectModelHasPersistentObjects),
				typeof(PersistentObjectModelHasPersistentRootObject),
				typeof(PersistentObjectBaseHasProperties),
				typeof(PersistentObjectBaseHasMethods),
				typeof(PersistentRelation),
				typeof(Containment),
				typeof(dratenixDiagram),
				typeof(AssociationConnector),
				typeof(GeneralizationConnector),
				typeof(CommentConnector),
				typeof(ContainmentConnector),
				typeof(CommentBoxShape),
				typeof(PersistentObjectShape),
				typeof(PersistentRootObjectShape),
				typeof(global::dratenix.Dsl.FixUpDiagram),
				typeof(global::dratenix.Dsl.DecoratorPropertyChanged),
				typeof(global::dratenix.Dsl.ConnectorRolePlayerChanged),
				typeof(global::dratenix.Dsl.CompartmentItemAddRule),
				typeof(global::dratenix.Dsl.CompartmentItemDeleteRule),
				typeof(global::dratenix.Dsl.CompartmentItemRolePlayerChangeRule),
				typeof(global::dratenix.Dsl.CompartmentItemRolePlayerPositionChangeRule),
				typeof(global::dratenix.Dsl.CompartmentItemChangeRule),
			};
		}

		/// <summary>
		/// Gets the list of generated domain properties.
		/// </summary>
		/// <returns>List of property data.</returns>
		protected sealed override DomainMemberInfo[] GetGeneratedDomainProperties()
		{
			// Each entry ties a domain class, a property name, the property's id and its handler
			// type. These names are what e.DomainProperty.Name returns in the change rules, so
			// renaming "SourceRoleName", "TargetRoleName", "Name", "SourceMultiplicity" or
			// "TargetMultiplicity" here would stop the matching switch case in
			// PersistentRelationChangeRule from matching.
			return new DomainMemberInfo[]
			{
				new DomainMemberInfo(typeof(NamedElement), "Name", NamedElement.NameDomainPropertyId, typeof(NamedElement.NamePropertyHandler)),
				new DomainMemberInfo(typeof(NamedElement), "Description", NamedElement.DescriptionDomainPropertyId, typeof(NamedElement.DescriptionPropertyHandler)),
				new DomainMemberInfo(typeof(Property), "Type", Property.TypeDomainPropertyId, typeof(Property.TypePropertyHandler)),
				new DomainMemberInfo(typeof(Property), "DefaultValue", Property.DefaultValueDomainPropertyId, typeof(Property.DefaultValuePropertyHandler)),
				new DomainMemberInfo(typeof(Property), "NameAndType", Property.NameAndTypeDomainPropertyId, typeof(Property.NameAndTypePropertyHandler)),
				new DomainMemberInfo(typeof(Property), "ObjectName", Property.ObjectNameDomainPropertyId, typeof(Property.ObjectNamePropertyHandler)),
				new DomainMemberInfo(typeof(Property), "Size", Property.SizeDomainPropertyId, typeof(Property.SizePropertyHandler)),
				new DomainMemberInfo(typeof(Property), "CachedBLOB", Property.CachedBLOBDomainPropertyId, typeof(Property.CachedBLOBPropertyHandler)),
				new DomainMemberInfo(typeof(Comment), "Text", Comment.TextDomainPropertyId, typeof(Comment.TextPropertyHandler)),
				new DomainMemberInfo(typeof(PersistentRelation), "SourceMultiplicity", PersistentRelation.SourceMultiplicityDomainPropertyId, typeof(PersistentRelation.SourceMultiplicityPropertyHandler)),
				new DomainMemberInfo(typeof(PersistentRelation), "SourceRoleName", PersistentRelation.SourceRoleNameDomainPropertyId, typeof(PersistentRelation.SourceRoleNamePropertyHandler)),
				new DomainMemberInfo(typeof(PersistentRelation), "TargetMultiplicity", PersistentRelation.TargetMultiplicityDomainPropertyId, typeof(PersistentRelation.TargetMultiplicityPropertyHandler)),
				new DomainMemberInfo(typeof(PersistentRelation), "TargetRoleName", PersistentRelation.TargetRoleNameDomainPropertyId, typeof(PersistentRelation.TargetRoleNamePropertyHandler)),
				new DomainMemberInfo(typeof(PersistentRelation), "Name", PersistentRelation.NameDomainPropertyId, typeof(PersistentRelation.NamePropertyHandler)),
				new DomainMemberInfo(typeof(PersistentRelation), "UniqueNaming", PersistentRelation.UniqueNamingDomainPropertyId, typeof(PersistentRelation.UniqueNamingPropertyHandler)),
				new DomainMemberInfo(typeof(PersistentRelation), "AutoSourceRoleName", PersistentRelation.AutoSourceRoleNameDomainPropertyId, typeof(PersistentRelation.AutoSourceRoleNamePropertyHandler)),
				new DomainMemberInfo(typeof(PersistentRelation), "AutoTargetRoleName", PersistentRelation.AutoTargetRoleNameDomainPropertyId, typeof(PersistentRelation.AutoTargetRoleNamePropertyHandler)),
				new DomainMemberInfo(typeof(PersistentRelation), "AutoName", PersistentRelation.AutoNameDomainPropertyId, typeof(PersistentRelation.AutoNamePropertyHandler)),
			};
		}

		/// <summary>
		/// Gets the list of generated domain roles.
		/// </summary>
		/// <returns>List of role data.</returns>
		protected sealed override DomainRolePlayerInfo[] GetGeneratedDomainRoles()
		{
			// Every relationship contributes exactly two entries, one per role, giving twenty
			// entries for the ten relationships. The role ids let the store tell which end of a
			// link an element plays.
			return new DomainRolePlayerInfo[]
			{
				new DomainRolePlayerInfo(typeof(Association), "Source", Association.SourceDomainRoleId),
				new DomainRolePlayerInfo(typeof(Association), "Target", Association.TargetDomainRoleId),
				new DomainRolePlayerInfo(typeof(PersistentObjectModelHasComments), "PersistentObjectModel", PersistentObjectModelHasComments.PersistentObjectModelDomainRoleId),
				new DomainRolePlayerInfo(typeof(PersistentObjectModelHasComments), "Comment", PersistentObjectModelHasComments.CommentDomainRoleId),
				new DomainRolePlayerInfo(typeof(Generalization), "Superclass", Generalization.SuperclassDomainRoleId),
				new DomainRolePlayerInfo(typeof(Generalization), "Subclass", Generalization.SubclassDomainRoleId),
				new DomainRolePlayerInfo(typeof(CommentsReferencePersistentObjectBases), "MyComment", CommentsReferencePersistentObjectBases.MyCommentDomainRoleId),
				new DomainRolePlayerInfo(typeof(CommentsReferencePersistentObjectBases), "Subject", CommentsReferencePersistentObjectBases.SubjectDomainRoleId),
				new DomainRolePlayerInfo(typeof(PersistentObjectModelHasPersistentObjects), "PersistentObjectModel", PersistentObjectModelHasPersistentObjects.PersistentObjectModelDomainRoleId),
				new DomainRolePlayerInfo(typeof(PersistentObjectModelHasPersistentObjects), "PersistentObject", PersistentObjectModelHasPersistentObjects.PersistentObjectDomainRoleId),
				new DomainRolePlayerInfo(typeof(PersistentObjectModelHasPersistentRootObject), "PersistentObjectModel", PersistentObjectModelHasPersistentRootObject.PersistentObjectModelDomainRoleId),
				new DomainRolePlayerInfo(typeof(PersistentObjectModelHasPersistentRootObject), "PersistentRootObject", PersistentObjectModelHasPersistentRootObject.PersistentRootObjectDomainRoleId),
				new DomainRolePlayerInfo(typeof(PersistentObjectBaseHasProperties), "PersistentObjectBase", PersistentObjectBaseHasProperties.PersistentObjectBaseDomainRoleId),
				new DomainRolePlayerInfo(typeof(PersistentObjectBaseHasProperties), "Property", PersistentObjectBaseHasProperties.PropertyDomainRoleId),
				new DomainRolePlayerInfo(typeof(PersistentObjectBaseHasMethods), "PersistentObjectBase", PersistentObjectBaseHasMethods.PersistentObjectBaseDomainRoleId),
				new DomainRolePlayerInfo(typeof(PersistentObjectBaseHasMethods), "Method", PersistentObjectBaseHasMethods.MethodDomainRoleId),
				new DomainRolePlayerInfo(typeof(PersistentRelation), "Source", PersistentRelation.SourceDomainRoleId),
				new DomainRolePlayerInfo(typeof(PersistentRelation), "Target", PersistentRelation.TargetDomainRoleId),
				new DomainRolePlayerInfo(typeof(Containment), "Source", Containment.SourceDomainRoleId),
				new DomainRolePlayerInfo(typeof(Containment), "Target", Containment.TargetDomainRoleId),
			};
		}

		#region Factory methods
		/// <summary>
		/// Filled on the first CreateElement call. It maps each creatable class to a case number of
		/// the switch in that method, so the table and the switch must be kept in step.
		/// </summary>
		private static Dictionary<Type, int> createElementMap;
		/// <summary>
		/// Serves CreateElementLink in the same way, is filled on that method's first call, and is
		/// keyed by relationship type.
		/// </summary>
		private static Dictionary<Type, int> createElementLinkMap;

		#region CreateElement method

		/// <summary>
		/// This method is called when an element of the given type is created. A property assignment list is provided.
		/// </summary>
		/// <param name="partition">Partition in which to create element.</param>
		/// <param name="elementType">Type which determines what type of element will be created.</param>
		/// <param name="propertyAssignments">List of domain property Id/value pairs to be used as constructor arguments. Cannot be null.</param>
		/// <returns>ModelElement</returns>
		public sealed override ModelElement CreateElement(Partition partition, Type elementType, PropertyAssignment[] propertyAssignments)
		{
			// A null type is rejected before the table is touched, because a Dictionary lookup
			// throws on a null key.
			if (elementType == null)
			{
				throw new ArgumentNullException("elementType");
			}
			// The table is built once and kept for the life of the process, shared by every store
			// that loads this domain model.
			if (dratenixDomainModel.createElementMap == null)
			{
				// Capacity 16 leaves room above the fourteen entries below. Lookups match the
				// exact Type, so a subclass of a listed class has no entry and ends in the
				// ArgumentException below.
				dratenixDomainModel.createElementMap = new Dictionary<Type, int>(16); // 14 + 2 -- To account for subclasses because they are matched exactly!
				dratenixDomainModel.createElementMap[typeof(PersistentObjectModel)] = 0;
				dratenixDomainModel.createElementMap[typeof(PersistentObject)] = 1;
				dratenixDomainModel.createElementMap[typeof(Property)] = 2;
				dratenixDomainModel.createElementMap[typeof(Comment)] = 3;
				dratenixDomainModel.createElementMap[typeof(Method)] = 4;
				dratenixDomainModel.createElementMap[typeof(PersistentRootObject)] = 5;
				dratenixDomainModel.createElementMap[typeof(dratenixDiagram)] = 6;
				dratenixDomainModel.createElementMap[typeof(AssociationConnector)] = 7;
				dratenixDomainModel.createElementMap[typeof(GeneralizationConnector)] = 8;
				dratenixDomainModel.createElementMap[typeof(CommentConnector)] = 9;
				dratenixDomainModel.createElementMap[typeof(ContainmentConnector)] = 10;
				dratenixDomainModel.createElementMap[typeof(CommentBoxShape)] = 11;
				dratenixDomainModel.createElementMap[typeof(PersistentObjectShape)] = 12;
				dratenixDomainModel.createElementMap[typeof(PersistentRootObjectShape)] = 13;
			}
			int index;
			// Any type missing from the table takes this branch, for example NamedElement or
			// PersistentObjectBase.
			if (!dratenixDomainModel.createElementMap.TryGetValue(elementType, out index))
			{
				// The "UnrecognizedElementType" resource text is formatted with the current
				// culture, using the type's short name as its argument.
				string message = string.Format(System.Globalization.CultureInfo.CurrentCulture, dratenixDomainModel.SingletonResourceManager.GetString("UnrecognizedElementType"), elementType.Name);
				throw new ArgumentException(message, "elementType");
			}
			// Example: typeof(Comment) is stored as 3, so CreateElement(partition,
			// typeof(Comment), assignments) reaches case 3 and returns a new Comment built from
			// that partition and those property assignments.
			switch (index)
			{
				case 0: return new PersistentObjectModel(partition, propertyAssignments);
				case 1: return new PersistentObject(partition, propertyAssignments);
				case 2: return new Property(partition, propertyAssignments);
				case 3: return new Comment(partition, propertyAssignments);
				case 4: return new Method(partition, propertyAssignments);
				case 5: return new PersistentRootObject(partition, propertyAssignments);
				case 6: return new dratenixDiagram(partition, propertyAssignments);
				case 7: return new AssociationConnector(partition, propertyAssignments);
				case 8: return new GeneralizationConnector(partition, propertyAssignments);
				case 9: return new CommentConnector(partition, propertyAssignments);
				case 10: return new ContainmentConnector(partition, propertyAssignments);
				case 11: return new CommentBoxShape(partition, propertyAssignments);
				case 12: return new PersistentObjectShape(partition, propertyAssignments);
				case 13: return new PersistentRootObjectShape(partition, propertyAssignments);
			}
			// Reached only if the table holds an index that has no case above; every index from 0
			// to 13 currently has one.
			return null;
		}
		#endregion
		#region CreateElementLink method

		/// <summary>
		/// This method is called when an element link of the given type is created. A role assignment list and property assignment list are provided.
		/// </summary>
		/// <param name="partition">Partition in which to create element link.</param>
		/// <param name="elementLinkType">Type which determines what type of element link will be created.</param>
		/// <param name="roleAssignments">List of relationship role/player pairs to be used as constructor arguments. Cannot be null.</param>
		/// <param name="propertyAssignments">List of domain property Id/value pairs to be used as constructor arguments. Cannot be null.</param>
		/// <returns>ElementLink</returns>
		public sealed override ElementLink CreateElementLink(Partition partition, Type elementLinkType, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
		{
			if (elementLinkType == null)
			{
				throw new ArgumentNullException("elementLinkType");
			}
			// The type and the role assignments are both checked, while propertyAssignments is
			// passed to the constructor unchecked.
			if (roleAssignments == null)
			{
				throw new ArgumentNullException("roleAssignments");
			}
			if (dratenixDomainModel.createElementLinkMap == null)
			{
				// Nine relationships are registered. PersistentRelation is listed among the domain
				// types and roles but has no entry here, so a request for it takes the
				// ArgumentException path below.
				dratenixDomainModel.createElementLinkMap = new Dictionary<Type, int>(10); // 8 + 2 -- To account for subclasses because they are matched exactly!
				dratenixDomainModel.createElementLinkMap[typeof(Association)] = 0;
				dratenixDomainModel.createElementLinkMap[typeof(PersistentObjectModelHasComments)] = 1;
				dratenixDomainModel.createElementLinkMap[typeof(Generalization)] = 2;
				dratenixDomainModel.createElementLinkMap[typeof(CommentsReferencePersistentObjectBases)] = 3;
				dratenixDomainModel.createElementLinkMap[typeof(PersistentObjectModelHasPersistentObjects)] = 4;
				dratenixDomainModel.createElementLinkMap[typeof(PersistentObjectModelHasPersistentRootObject)] = 5;
				dratenixDomainModel.createElementLinkMap[typeof(PersistentObjectBaseHasProperties)] = 6;
				dratenixDomainModel.createElementLinkMap[typeof(PersistentObjectBaseHasMethods)] = 7;
				dratenixDomainModel.createElementLinkMap[typeof(Containment)] = 8;
			}
			int index;
			// The lookup matches the exact type, as in CreateElement, so subclasses of a listed
			// relationship are rejected.
			if (!dratenixDomainModel.createElementLinkMap.TryGetValue(elementLinkType, out index))
			{
				string message = string.Format(System.Globalization.CultureInfo.CurrentCulture, dratenixDomainModel.SingletonResourceManager.GetString("UnrecognizedElementLinkType"), elementLinkType.Name);
				throw new ArgumentException(message, "elementLinkType");
			}
			// Example: typeof(Generalization) maps to 2, so case 2 builds a Generalization from
			// the partition, the role assignments and the property assignments.
			switch (index)
			{
				case 0: return new Association(partition, roleAssignments, propertyAssignments);
				case 1: return new PersistentObjectModelHasComments(partition, roleAssignments, propertyAssignments);
				case 2: return new Generalization(partition, roleAssignments, propertyAssignments);
				case 3: return new CommentsReferencePersistentObjectBases(partition, roleAssignments, propertyAssignments);
				case 4: return new PersistentObjectModelHasPersistentObjects(partition, roleAssignments, propertyAssignments);
				case 5: return new PersistentObjectModelHasPersistentRootObject(partition, roleAssignments, propertyAssignments);
				case 6: return new PersistentObjectBaseHasProperties(partition, roleAssignments, propertyAssignments);
				case 7: return new PersistentObjectBaseHasMethods(partition, roleAssignments, propertyAssignments);
				case 8: return new Containment(partition, roleAssignments, propertyAssignments);
			}
			// Every index from 0 to 8 has a case, so this line is reached only if the table and
			// the switch drift apart.
			return null;
		}
		#endregion
		#endregion
		#region ResourceManager property
		/// <summary>
		/// Base name of the ResourceManager singleton resources.
		/// </summary>
		public const string ResourceBaseName = "dratenix.Dsl.GeneratedCode.DomainModelResx";
		/// <summary>
		/// dratenixDomainModel domain model's ResourceManager.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification="Generated code.")]
		public override System.Resources.ResourceManager ResourceManager
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{ 
				// The instance property forwards to the static singleton, so every
				// dratenixDomainModel instance shares one ResourceManager. Because the getter
				// touches only static state, the static-member analysis warning is suppressed.
				return global::dratenix.Dsl.dratenixDomainModel.SingletonResourceManager;
			}
		}

		/// <summary>
		/// Gets the singleton domain specific resource manager for the resources in this domain model.
		/// </summary>
		public static global::System.Resources.ResourceManager SingletonResourceManager
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Created on first read from ResourceBaseName and this assembly. CreateElement and
				// CreateElementLink depend on it for their error messages.
				if (dratenixDomainModel.resourceManager == null)
				{
					dratenixDomainModel.resourceManager = new global::System.Resources.ResourceManager(global::dratenix.Dsl.dratenixDomainModel.ResourceBaseName, typeof(global::dratenix.Dsl.dratenixDomainModel).Assembly);
				}
				return dratenixDomainModel.resourceManager;
			}
		}
		/// <summary>
		/// Backing field for SingletonResourceManager; it stays null until the first read.
		/// </summary>
		private static global::System.Resources.ResourceManager resourceManager;
		#endregion
		#region Copy/Remove Closures
		/// <summary>
		/// Returns an Copy <see cref="IElementVisitorFilter"/> instance that restricts the
		/// walked domain relationships to just the 'embeds'
		/// relationship(s).
		/// </summary>
		public override IElementVisitorFilter GetClosureFilter(ClosureType type, ICollection<ModelElement> rootElements)
		{
			// Only the copy and delete closures are customised; every other closure type is
			// answered by the base class.
			switch (type)
			{
				case ClosureType.CopyClosure: return dratenixDomainModel.CopyClosure;
				case ClosureType.DeleteClosure: return dratenixDomainModel.DeleteClosure;
				default:
					return base.GetClosureFilter(type, rootElements);
			}
		}
		private static IElementVisitorFilter CopyClosure
		{

			get
			{
				// The chain is built once and cached in copyClosure, so every copy in the process
				// reuses the same filter objects.
				if (dratenixDomainModel.copyClosure == null)
				{
					// dratenixCopyClosure is added before the design-surface closure, so the model's
					// embedding rules are applied first in the chain.
					ChainingElementVisitorFilter filter = new ChainingElementVisitorFilter();
					filter.AddFilter(new dratenixCopyClosure() as global::Microsoft.VisualStudio.Modeling.IElementVisitorFilter);
					// The design-surface copy filter comes second, after the model's own copy
					// filter.
					filter.AddFilter(new global::Microsoft.VisualStudio.Modeling.Diagrams.CoreDesignSurfaceCopyClosure() as global::Microsoft.VisualStudio.Modeling.IElementVisitorFilter);
					dratenixDomainModel.copyClosure = filter;
				}
				return dratenixDomainModel.copyClosure;
			}
		}
		private static IElementVisitorFilter DeleteClosure
		{
			get
			{
				// The delete chain is cached in removeClosure after the first request, like the
				// copy chain.
				if (dratenixDomainModel.removeClosure == null)
				{
					ChainingElementVisitorFilter filter = new ChainingElementVisitorFilter();
					// The model's delete filter comes first, then the design-surface delete
					// filter, in the same order as the copy chain.
					filter.AddFilter(new dratenixDeleteClosure() as global::Microsoft.VisualStudio.Modeling.IElementVisitorFilter);
					filter.AddFilter(new global::Microsoft.VisualStudio.Modeling.Diagrams.CoreDesignSurfaceDeleteClosure() as global::Microsoft.VisualStudio.Modeling.IElementVisitorFilter);
					dratenixDomainModel.removeClosure = filter;
				}
				return dratenixDomainModel.removeClosure;
			}
		}
		/// <summary>
		/// Both caches start as null and are filled by the CopyClosure and DeleteClosure getters.
		/// </summary>
		private static IElementVisitorFilter copyClosure;
		private static IElementVisitorFilter removeClosure;
		#endregion
		#endregion
		#region ValidateRuleStateManagement methods

		/// <summary>Enable diagram rules.</summary>
		/// <param name="store">Store containing diagram.</param>
		public static void EnableDiagramRules(global::Microsoft.VisualStudio.Modeling.Store store)
		{
			// The rules are switched through store.RuleManager, so a store is required.
			if (store == null)
			{
				throw new global::System.ArgumentNullException("store");
			}
			global::Microsoft.VisualStudio.Modeling.RuleManager ruleManager = store.RuleManager;
			// These eight rule types are the diagram rules listed at the end of
			// GetGeneratedDomainModelTypes. The two change rules from GetCustomDomainModelTypes
			// are left untouched here and in DisableDiagramRules.
			ruleManager.EnableRule(typeof(global::dratenix.Dsl.FixUpDiagram));
			ruleManager.EnableRule(typeof(global::dratenix.Dsl.DecoratorPropertyChanged));
			ruleManager.EnableRule(typeof(global::dratenix.Dsl.ConnectorRolePlayerChanged));
			ruleManager.EnableRule(typeof(global::dratenix.Dsl.CompartmentItemAddRule));
			ruleManager.EnableRule(typeof(global::dratenix.Dsl.CompartmentItemDeleteRule));
			ruleManager.EnableRule(typeof(global::dratenix.Dsl.CompartmentItemRolePlayerChangeRule));
			ruleManager.EnableRule(typeof(global::dratenix.Dsl.CompartmentItemRolePlayerPositionChangeRule));
			ruleManager.EnableRule(typeof(global::dratenix.Dsl.CompartmentItemChangeRule));
		}

		/// <summary>Disable diagram rules.</summary>
		/// <param name="store">Store containing diagram.</param>
		public static void DisableDiagramRules(global::Microsoft.VisualStudio.Modeling.Store store)
		{
			if (store == null)
			{
				throw new global::System.ArgumentNullException("store");
			}
			global::Microsoft.VisualStudio.Modeling.RuleManager ruleManager = store.RuleManager;
			// Disables the same eight rules, in the same order, that EnableDiagramRules turns on.
			ruleManager.DisableRule(typeof(global::dratenix.Dsl.FixUpDiagram));
			ruleManager.DisableRule(typeof(global::dratenix.Dsl.DecoratorPropertyChanged));
			ruleManager.DisableRule(typeof(global::dratenix.Dsl.ConnectorRolePlayerChanged));
			ruleManager.DisableRule(typeof(global::dratenix.Dsl.CompartmentItemAddRule));
			ruleManager.DisableRule(typeof(global::dratenix.Dsl.CompartmentItemDeleteRule));
			ruleManager.DisableRule(typeof(global::dratenix.Dsl.CompartmentItemRolePlayerChangeRule));
			ruleManager.DisableRule(typeof(global::dratenix.Dsl.CompartmentItemRolePlayerPositionChangeRule));
			ruleManager.DisableRule(typeof(global::dratenix.Dsl.CompartmentItemChangeRule));
		}
		#endregion
	}
	#endregion
	#region CustomDomainModel class

	/// <summary>
	/// DomainModel class that supplies all custom DomainClasses (that is, DomainClasses with designer-written code).
	/// </summary>
	[CLSCompliant(true)]
	public partial class dratenixDomainModel
	{
		#region Custom domain types
		/// <summary>
		/// Returns custom domain class types.
		/// </summary>
		/// <returns>Custom domain class types.</returns>
		protected override Type[] GetCustomDomainModelTypes()
		{
			// Listing PersistentRelationChangeRule and PersistentObjectBaseChangeRule here
			// registers them with the store, so their RuleOn attributes take effect. Any further
			// custom rule class must be added to this array as well.
			return new Type[]
			{
				typeof(global::dratenix.Dsl.PersistentRelationChangeRule),
				typeof(global::dratenix.Dsl.PersistentObjectBaseChangeRule)
			};
		}
		#endregion // Custom domain types
	}
	#endregion // CustomDomainModel class
}
