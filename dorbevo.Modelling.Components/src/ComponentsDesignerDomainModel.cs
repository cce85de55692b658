using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Resources;
using System.Windows.Forms.Design;

using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams.GraphObject;

namespace dorbevo.Modelling.Components
{
	#region Enumerations
	#endregion
	#region ComponentsDesignerDomainModel class
	/// <summary>
	/// DomainModel ComponentsDesigner
	/// Description for dorbevo.Modelling.Components.ComponentsDesignerDomainModel
	/// </summary>
	[System.CLSCompliant(true)]
	[DescriptionResource("dorbevo.Modelling.Components.ComponentsDesignerDomainModel.Description", typeof(ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	[DomainObjectId("301ab13e-54f7-487a-8337-365c98019159")]
	[DisplayNameResource("dorbevo.Modelling.Components.ComponentsDesignerDomainModel.DisplayName", typeof(ComponentsDesignerDomainModel), "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx")]
	public class ComponentsDesignerDomainModel : DomainModel
	{
		#region Fields
		/// <summary>
		/// Static type-to-case maps are built lazily on the first create call and shared by every
		/// instance of the domain model.
		/// </summary>
		private static Dictionary<Type, int> createElementMap;
		private static Dictionary<Type, int> createElementLinkMap;
		private static ResourceManager resourceManager;
		private static IElementVisitorFilter copyClosure;
		private static IElementVisitorFilter removeClosure;
		#endregion
		#region Constructor, domain model Id
		
		/// <summary>
		/// ComponentsDesignerDomainModel domain model Id.
		/// </summary>
		public static readonly Guid DomainModelId = new Guid(0x301ab13e, 0x54f7, 0x487a, 0x83, 0x37, 0x36, 0x5c, 0x98, 0x01, 0x91, 0x59);
		
		/// <summary>
		/// ComponentsDesignerDomainModel Constructor
		/// </summary>
		public ComponentsDesignerDomainModel(Store store) : 
				base(store, DomainModelId)
		{
		}

		#endregion
		#region Domain model reflection
		/// <summary>
		/// Returns a list of types that this domain model implements
		/// </summary>
		/// <returns>A list of types</returns>
		protected sealed override Type[] GetGeneratedDomainModelTypes()
		{
			// The array size must equal the number of entries below. Adding a type without growing
			// it throws IndexOutOfRangeException.
			Type[] types = new Type[27];
			types[0] = typeof(NamedElement);
			types[1] = typeof(ComponentModel);
			types[2] = typeof(Component);
			types[3] = typeof(ComponentPort);
			types[4] = typeof(InPort);
			types[5] = typeof(OutPort);
			types[6] = typeof(Comment);
			types[7] = typeof(Commentable);
			types[8] = typeof(Connection);
			types[9] = typeof(ComponentHasPorts);
			types[10] = typeof(ComponentModelHasComments);
			types[11] = typeof(ComponentModelHasComponents);
			types[12] = typeof(Generalization);
			types[13] = typeof(CommentReferencesSubjects);
			types[14] = typeof(ComponentReferencesChildren);
			types[15] = typeof(ComponentDiagram);
			types[16] = typeof(AssociationLink);
			types[17] = typeof(GeneralizationLink);
			types[18] = typeof(CommentLink);
			types[19] = typeof(ComponentShape);
			types[20] = typeof(CommentBoxShape);
			types[21] = typeof(InPortShape);
			types[22] = typeof(OutPortShape);
			types[23] = typeof(ComponentPortShape);
			types[24] = typeof(FixUpDiagram);
			types[25] = typeof(DecoratorPropertyChanged);
			types[26] = typeof(ConnectorRolePlayerChanged);
			return types;
		}
		
		/// <summary>
		/// Returns domain model properties
		/// </summary>
		/// <returns>Domain model properties</returns>
		protected sealed override DomainMemberInfo[] GetGeneratedDomainProperties()
		{
			// Five properties: Name and Description on NamedElement, Kind on Component, and the
			// two role names on Connection. Resize the array along with the list.
			DomainMemberInfo[] properties = new DomainMemberInfo[5];
			properties[0] = new DomainMemberInfo(typeof(NamedElement), "Name", NamedElement.NameDomainPropertyId, typeof(NamedElement.NamePropertyHandler));
			properties[1] = new DomainMemberInfo(typeof(NamedElement), "Description", NamedElement.DescriptionDomainPropertyId, typeof(NamedElement.DescriptionPropertyHandler));
			properties[2] = new DomainMemberInfo(typeof(Component), "Kind", Component.KindDomainPropertyId, typeof(Component.KindPropertyHandler));
			properties[3] = new DomainMemberInfo(typeof(Connection), "SourceRoleName", Connection.SourceRoleNameDomainPropertyId, typeof(Connection.SourceRoleNamePropertyHandler));
			properties[4] = new DomainMemberInfo(typeof(Connection), "TargetRoleName", Connection.TargetRoleNameDomainPropertyId, typeof(Connection.TargetRoleNamePropertyHandler));
			return properties;
		}
		
		/// <summary>
		/// Returns domain model roles
		/// </summary>
		/// <returns>Domain model roles</returns>
		protected sealed override DomainRolePlayerInfo[] GetGeneratedDomainRoles()
		{
			// Two roles for each of the seven relationships, 7 × 2 = 14.
			DomainRolePlayerInfo[] roles = new DomainRolePlayerInfo[14];
			roles[0] = new DomainRolePlayerInfo(typeof(Connection), "Source", Connection.SourceDomainRoleId);
			roles[1] = new DomainRolePlayerInfo(typeof(Connection), "Target", Connection.TargetDomainRoleId);
			roles[2] = new DomainRolePlayerInfo(typeof(ComponentHasPorts), "Component", ComponentHasPorts.ComponentDomainRoleId);
			roles[3] = new DomainRolePlayerInfo(typeof(ComponentHasPorts), "Port", ComponentHasPorts.PortDomainRoleId);
			roles[4] = new DomainRolePlayerInfo(typeof(ComponentModelHasComments), "ComponentModel", ComponentModelHasComments.ComponentModelDomainRoleId);
			roles[5] = new DomainRolePlayerInfo(typeof(ComponentModelHasComments), "Comment", ComponentModelHasComments.CommentDomainRoleId);
			roles[6] = new DomainRolePlayerInfo(typeof(ComponentModelHasComponents), "ComponentModel", ComponentModelHasComponents.ComponentModelDomainRoleId);
			roles[7] = new DomainRolePlayerInfo(typeof(ComponentModelHasComponents), "Component", ComponentModelHasComponents.ComponentDomainRoleId);
			roles[8] = new DomainRolePlayerInfo(typeof(Generalization), "Superclass", Generalization.SuperclassDomainRoleId);
			roles[9] = new DomainRolePlayerInfo(typeof(Generalization), "Subclass", Generalization.SubclassDomainRoleId);
			roles[10] = new DomainRolePlayerInfo(typeof(CommentReferencesSubjects), "Comment", CommentReferencesSubjects.CommentDomainRoleId);
			roles[11] = new DomainRolePlayerInfo(typeof(CommentReferencesSubjects), "Subject", CommentReferencesSubjects.SubjectDomainRoleId);
			roles[12] = new DomainRolePlayerInfo(typeof(ComponentReferencesChildren), "Parent", ComponentReferencesChildren.ParentDomainRoleId);
			roles[13] = new DomainRolePlayerInfo(typeof(ComponentReferencesChildren), "Child", ComponentReferencesChildren.ChildDomainRoleId);
			return roles;
		}
		#endregion
		#region Factory methods
		
		/// <summary>
		/// Creates an element of specified type
		/// </summary>
		/// <param name="partition">Partition where element needs to be created</param>
		/// <param name="elementType">Type for the element to be created</param>
		/// <param name="propertyAssignments">Custom property assignments, this may be null</param>
		/// <returns>Created element, this could be null</returns>
		public sealed override ModelElement CreateElement(Partition partition, Type elementType, PropertyAssignment[] propertyAssignments)
		{
			// elementType is used as a dictionary key, which throws on null, so it is checked here
			// with a clearer message.
			if (elementType == null)
			{
				throw new ArgumentNullException("elementType");
			}
			#region Create a map for Type to a integer
			// Only concrete classes are listed. Abstract types such as NamedElement or
			// ComponentPortShape therefore fail the lookup and raise ArgumentException.
			if (createElementMap == null)
			{
				// Create the dictionary, fill it in
				createElementMap = new Dictionary<Type, int>(17);
				createElementMap.Add(typeof(ComponentModel), 0);
				createElementMap.Add(typeof(Component), 1);
				createElementMap.Add(typeof(InPort), 2);
				createElementMap.Add(typeof(OutPort), 3);
				createElementMap.Add(typeof(Comment), 4);
				createElementMap.Add(typeof(ComponentDiagram), 5);
				createElementMap.Add(typeof(AssociationLink), 6);
				createElementMap.Add(typeof(GeneralizationLink), 7);
				createElementMap.Add(typeof(CommentLink), 8);
				createElementMap.Add(typeof(ComponentShape), 9);
				createElementMap.Add(typeof(CommentBoxShape), 10);
				createElementMap.Add(typeof(InPortShape), 11);
				createElementMap.Add(typeof(OutPortShape), 12);
			}
			#endregion
			int typeId;
			// An unknown type raises ArgumentException with a localized message that contains the
			// type name.
			if (!createElementMap.TryGetValue(elementType, out typeId))
			{
				string resMessage = SingletonResourceManager.GetString("UnrecognizedElementType");
				throw new ArgumentException(string.Format(System.Globalization.CultureInfo.CurrentCulture, resMessage, elementType.Name), "elementType");
			}
			// The case numbers must match the integers assigned in the map. If a mapped id has no
			// case, the method falls through and returns null.
			switch (typeId)
			{
				case 0:
					return new ComponentModel(partition, propertyAssignments);
				case 1:
					return new Component(partition, propertyAssignments);
				case 2:
					return new InPort(partition, propertyAssignments);
				case 3:
					return new OutPort(partition, propertyAssignments);
				case 4:
					return new Comment(partition, propertyAssignments);
				case 5:
					return new ComponentDiagram(partition, propertyAssignments);
				case 6:
					return new AssociationLink(partition, propertyAssignments);
				case 7:
					return new GeneralizationLink(partition, propertyAssignments);
				case 8:
					return new CommentLink(partition, propertyAssignments);
				case 9:
					return new ComponentShape(partition, propertyAssignments);
				case 10:
					return new CommentBoxShape(partition, propertyAssignments);
				case 11:
					return new InPortShape(partition, propertyAssignments);
				case 12:
					return new OutPortShape(partition, propertyAssignments);
			}
			return null;
		}
		
		/// <summary>
		/// Creates an element link of specified type
		/// </summary>
		/// <param name="partition">Partition where element needs to be created</param>
		/// <param name="elementLinkType">Type for the element link to be created</param>
		/// <param name="roleAssignments">Required role assignments (relationship end-points)</param>
		/// <param name="propertyAssignments">Custom property assignments, can be null</param>
		/// <returns>Created element, this could be null</returns>
		public sealed override ElementLink CreateElementLink(Partition partition, Type elementLinkType, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
		{
			if (elementLinkType == null)
			{
				throw new ArgumentNullException("elementLinkType");
			}
			// Every link type needs its two role players, so a null assignment array is rejected
			// before the lookup.
			if (roleAssignments == null)
			{
				throw new ArgumentNullException("roleAssignments");
			}
			#region Create a map for Type to a integer
			if (createElementLinkMap == null)
			{
				// Create the dictionary, fill it in
				createElementLinkMap = new Dictionary<Type, int>(7);
				createElementLinkMap.Add(typeof(Connection), 0);
				createElementLinkMap.Add(typeof(ComponentHasPorts), 1);
				createElementLinkMap.Add(typeof(ComponentModelHasComments), 2);
				createElementLinkMap.Add(typeof(ComponentModelHasComponents), 3);
				createElementLinkMap.Add(typeof(Generalization), 4);
				createElementLinkMap.Add(typeof(CommentReferencesSubjects), 5);
				createElementLinkMap.Add(typeof(ComponentReferencesChildren), 6);
			}
			#endregion
			int typeId;
			if (!createElementLinkMap.TryGetValue(elementLinkType, out typeId))
			{
				string resMessage = SingletonResourceManager.GetString("UnrecognizedElementLinkType");
				throw new ArgumentException(string.Format(System.Globalization.CultureInfo.CurrentCulture, resMessage, elementLinkType.Name), "elementLinkType");
			}
			switch (typeId)
			{
				case 0:
					return new Connection(partition, roleAssignments, propertyAssignments);
				case 1:
					return new ComponentHasPorts(partition, roleAssignments, propertyAssignments);
				case 2:
					return new ComponentModelHasComments(partition, roleAssignments, propertyAssignments);
				case 3:
					return new ComponentModelHasComponents(partition, roleAssignments, propertyAssignments);
				case 4:
					return new Generalization(partition, roleAssignments, propertyAssignments);
				case 5:
					return new CommentReferencesSubjects(partition, roleAssignments, propertyAssignments);
				case 6:
					return new ComponentReferencesChildren(partition, roleAssignments, propertyAssignments);
			}
			return null;
		}
		#endregion
		#region Resource helpers
		/// <summary>
		/// Domain model resource manager base name
		/// </summary>
		public const string ResourceBaseName = "dorbevo.Modelling.Components.GeneratedCode.DomainModelResx";
		/// <summary>
		/// Returns instance of resource manager for ComponentsDesignerDomainModel
		/// </summary>
		public override ResourceManager ResourceManager
		{
			[DebuggerStepThrough]
			get { return  SingletonResourceManager; }
		}
		/// <summary>
		/// Returns instance of resource manager for ComponentsDesignerDomainModel
		/// </summary>
		public static ResourceManager SingletonResourceManager
		{
			[DebuggerStepThrough]
			get
			{
				// Created lazily from this assembly; both the instance and static accessors share
				// it.
				if (resourceManager == null)
				{
					resourceManager = new ResourceManager(ResourceBaseName, typeof(ComponentsDesignerDomainModel).Assembly);
				}
				return resourceManager;
			}
		}
		#endregion
		#region RuleManagement
		#region Diagram rule helpers
		/// <summary>
		/// Returns a closure filter corresponding to a specified closure type.
		/// </summary>
		/// <param name="type">The type of closure for which a corresponding filter is returned.</param>
		/// <param name="rootElements">The collection of ModelElements for which the closure is calculated.</param> 
		/// <returns>A filter corresponding to a specified closure type or <see langword='null'/> if there is nothing registered for the specified closure.</returns>
		/// <remarks>This method takes into account both the core and dsl-specific closures.</remarks>
		public override IElementVisitorFilter GetClosureFilter(ClosureType type, ICollection<ModelElement> rootElements)
		{
			// Only copy and delete are customized here. Every other closure type falls back to the
			// base implementation.
			switch (type)
			{
				case ClosureType.CopyClosure:
					return CopyClosure;
				case ClosureType.DeleteClosure:
					return DeleteClosure;
				default:
					return base.GetClosureFilter(type, rootElements);
			}
		}
		
		private static IElementVisitorFilter CopyClosure
		{
			get
			{
				// Built once and shared by every domain model instance. The designer-specific
				// filter is added before the core design-surface filter.
				if (copyClosure == null)
				{
					ChainingElementVisitorFilter copyFilter = new ChainingElementVisitorFilter();
					copyFilter.AddFilter(new ComponentsDesignerCopyClosure());
					copyFilter.AddFilter(new Microsoft.VisualStudio.Modeling.Diagrams.CoreDesignSurfaceCopyClosure());
					copyClosure = copyFilter;
				}
				return copyClosure;
			}
		}
		
		private static IElementVisitorFilter DeleteClosure
		{
			get
			{
				// Built once and cached. The designer filter is chained ahead of the core delete
				// closure, so the core still handles shapes and links on the diagram.
				if (removeClosure == null)
				{
					ChainingElementVisitorFilter deleteFilter = new ChainingElementVisitorFilter();
					deleteFilter.AddFilter(new ComponentsDesignerDeleteClosure());
					deleteFilter.AddFilter(new Microsoft.VisualStudio.Modeling.Diagrams.CoreDesignSurfaceDeleteClosure());
					removeClosure = deleteFilter;
				}
				return removeClosure;
			}
		}

		/// <summary>
		/// Enables diagram validation rules.
		/// </summary>
		/// <param name="store">Store containing diagram validation rules to be enabled.</param>
		public static void EnableDiagramRules(Store store)
		{
			if (store == null)
			{
				throw new ArgumentNullException("store");
			}
			// The same three rules are enabled here and disabled in DisableDiagramRules; keep the
			// two lists in step.
			RuleManager ruleManager = store.RuleManager;
			ruleManager.EnableRule(typeof(FixUpDiagram));
			ruleManager.EnableRule(typeof(DecoratorPropertyChanged));
			ruleManager.EnableRule(typeof(ConnectorRolePlayerChanged));
		}
		/// <summary>
		/// Disables diagram validation rules.
		/// </summary>
		/// <param name="store">Store containing diagram validation rules to be disabled.</param>
		public static void DisableDiagramRules(Store store)
		{
			if (store == null)
			{
				throw new ArgumentNullException("store");
			}
			RuleManager ruleManager = store.RuleManager;
			ruleManager.DisableRule(typeof(FixUpDiagram));
			ruleManager.DisableRule(typeof(DecoratorPropertyChanged));
			ruleManager.DisableRule(typeof(ConnectorRolePlayerChanged));
		}
		#endregion
		#region Rule helpers
		/// <summary>
		/// Returns a list of types corresponding to domain
		/// model rule classes defined as part of this domain model.
		/// </summary>
		/// <returns>List of types</returns>
		protected override Type[] GetCustomDomainModelTypes()
		{
			// These rule classes are registered separately from the generated types. The array
			// size must match the entries.
			Type[] types = new Type[2];
			types[0] = typeof(ComponentShapeChangesRule);
			types[1] = typeof(ComponentShapeInlineChangesRule);
			return types;
		}
		#endregion
		#region ComponentShapeInlineChangesRule ChangeRule
		/// <summary>
		/// ChangeRule ComponentShapeInlineChangesRule: Subscribed to the property change of a context
		/// element.
		/// </summary>
		[RuleOn(typeof(Microsoft.VisualStudio.Modeling.Diagrams.NodeShape), FireTime=TimeToFire.Inline)]
		public sealed class ComponentShapeInlineChangesRule : ChangeRule
		{
			#region ChangeRule implementation
			/// <summary>
			/// Rule method
			/// </summary>
			/// <param name="e">Event args.</param>
			public override void ElementPropertyChanged(ElementPropertyChangedEventArgs e)
			{
				#region Validate parameters
				// The rule fires for every NodeShape, so anything else that reaches it is ignored.
				Microsoft.VisualStudio.Modeling.Diagrams.NodeShape element = e.ModelElement as Microsoft.VisualStudio.Modeling.Diagrams.NodeShape;
				if (element == null)
				{
					return;
				}
				#endregion
				// do not let deserialized objects go through this logic
				if (ComponentShapeBoundsRule.IsDeserializing(element))
				{
					return;
				}
	
				// Only absolute-bounds changes matter. The shape is recorded in the store's
				// moving-shapes collection for ComponentShapeChangesRule to use later.
				if (e.DomainProperty.Id == Microsoft.VisualStudio.Modeling.Diagrams.NodeShape.AbsoluteBoundsDomainPropertyId)
				{
					ComponentShapeChangesRule.MovingShapes(element.Store).Add(element);
				}
			}
			#endregion
		}
		#endregion
		#endregion
	}
	#endregion
}
