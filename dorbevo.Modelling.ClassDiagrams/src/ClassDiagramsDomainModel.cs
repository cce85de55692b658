/*
 * Registers the class-diagram language with the modeling store and answers the store's questions
 * about it. ClassDiagramsDomainModel lists the language's classes, properties and roles. It builds
 * elements and links on request by looking up a type in a lazily filled type-to-number table and
 * switching on the number. It also supplies one shared resource manager, switches the store's
 * diagram rules on and off, and hands out cached copy and delete closure filters. The closure base
 * classes decide, role by role, which relationships and role players a copy or delete walk may
 * follow. The tables, resource manager and filters are static, built on first use and then shared
 * by every instance. Warning 1591 (missing XML comment on a visible member) is suppressed here and
 * restored at the end of the file.
 */
#pragma warning disable 1591

namespace dorbevo.Modelling.ClassDiagrams
{
	#region DomainModel class

	// Domain model ClassDiagramsDomainModel
	/// <summary>
	/// Represents the ClassDiagramsDomainModel DomainModel.
	/// </summary>
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectId("37fe3fe4-70e2-40e0-a695-8a48316a8dea")]
	public class ClassDiagramsDomainModel : global::Microsoft.VisualStudio.Modeling.DomainModel
	{
		#region Constructor

		/// <summary>
		/// ClassDiagramsDomainModel domain model constructor
		/// </summary>
		/// <param name="store">Store in which to instantiate the model.</param>
		public ClassDiagramsDomainModel(global::Microsoft.VisualStudio.Modeling.Store store) 
			: base (store, DomainModelId)
		{
		}

		#endregion // Constructor

		#region Domain model reflection

		/// <summary>
		/// ClassDiagramsDomainModel domain model Id.
		/// </summary>
		public static readonly global::System.Guid DomainModelId = new global::System.Guid(0x37fe3fe4, 0x70e2, 0x40e0, 0xa6, 0x95, 0x8a, 0x48, 0x31, 0x6a, 0x8d, 0xea);

		/// <summary>
		/// Returns DomainClass Ids that are handled by this domain model.
		/// Used by the generated DomainModel.GetDomainClassId(Type) method.
		/// </summary>
		/// <returns>Array of DomainClassIds</returns>
		protected sealed override global::System.Type[] GetGeneratedDomainModelTypes()
		{
			// The entries fall into four groups: domain classes, relationship classes, the diagram
			// with its connectors and shapes, and the eight rule types that EnableDiagramRules and
			// DisableDiagramRules switch. Listing a type here does not make it creatable.
			// CreateElement and CreateElementLink only build the types in their own tables, so a
			// new creatable type also needs a table entry and a matching switch case.
			return new global::System.Type[] {
				typeof(global::dorbevo.Modelling.ClassDiagrams.NamedElement),
				typeof(global::dorbevo.Modelling.ClassDiagrams.ModelRoot),
				typeof(global::dorbevo.Modelling.ClassDiagrams.ModelClass),
				typeof(global::dorbevo.Modelling.ClassDiagrams.ModelAttribute),
				typeof(global::dorbevo.Modelling.ClassDiagrams.Comment),
				typeof(global::dorbevo.Modelling.ClassDiagrams.Operation),
				typeof(global::dorbevo.Modelling.ClassDiagrams.ClassOperation),
				typeof(global::dorbevo.Modelling.ClassDiagrams.ModelInterface),
				typeof(global::dorbevo.Modelling.ClassDiagrams.InterfaceOperation),
				typeof(global::dorbevo.Modelling.ClassDiagrams.MultipleAssociation),
				typeof(global::dorbevo.Modelling.ClassDiagrams.ModelType),
				typeof(global::dorbevo.Modelling.ClassDiagrams.ClassModelElement),
				typeof(global::dorbevo.Modelling.ClassDiagrams.Association),
				typeof(global::dorbevo.Modelling.ClassDiagrams.ClassHasAttributes),
				typeof(global::dorbevo.Modelling.ClassDiagrams.ModelRootHasComments),
				typeof(global::dorbevo.Modelling.ClassDiagrams.ClassHasOperations),
				typeof(global::dorbevo.Modelling.ClassDiagrams.Generalization),
				typeof(global::dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation),
				typeof(global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole),
				typeof(global::dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship),
				typeof(global::dorbevo.Modelling.ClassDiagrams.ModelRootHasTypes),
				typeof(global::dorbevo.Modelling.ClassDiagrams.CommentsReferenceTypes),
				typeof(global::dorbevo.Modelling.ClassDiagrams.Implementation),
				typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDiagram),
				typeof(global::dorbevo.Modelling.ClassDiagrams.AssociationConnector),
				typeof(global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRoleConnector),
				typeof(global::dorbevo.Modelling.ClassDiagrams.AssociationClassConnector),
				typeof(global::dorbevo.Modelling.ClassDiagrams.GeneralizationConnector),
				typeof(global::dorbevo.Modelling.ClassDiagrams.ImplementationConnector),
				typeof(global::dorbevo.Modelling.ClassDiagrams.CommentConnector),
				typeof(global::dorbevo.Modelling.ClassDiagrams.CommentBoxShape),
				typeof(global::dorbevo.Modelling.ClassDiagrams.ClassShape),
				typeof(global::dorbevo.Modelling.ClassDiagrams.InterfaceShape),
				typeof(global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationShape),
				typeof(global::dorbevo.Modelling.ClassDiagrams.FixUpDiagram),
				typeof(global::dorbevo.Modelling.ClassDiagrams.DecoratorPropertyChanged),
				typeof(global::dorbevo.Modelling.ClassDiagrams.ConnectorRolePlayerChanged),
				typeof(global::dorbevo.Modelling.ClassDiagrams.CompartmentItemAddRule),
				typeof(global::dorbevo.Modelling.ClassDiagrams.CompartmentItemDeleteRule),
				typeof(global::dorbevo.Modelling.ClassDiagrams.CompartmentItemRolePlayerChangeRule),
				typeof(global::dorbevo.Modelling.ClassDiagrams.CompartmentItemRolePlayerPositionChangeRule),
				typeof(global::dorbevo.Modelling.ClassDiagrams.CompartmentItemChangeRule),
			};
		}

		/// <summary>
		/// Returns DomainProperty information for properties exposed by this DomainModel.
		/// Used by the generated DomainModel.EnumerateDomainProperties method.
		/// </summary>
		/// <returns>Array of DomainPropertyInfo</returns>
		protected sealed override global::Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo[] GetGeneratedDomainProperties()
		{
			// Each entry ties together the class that declares a property, its name, the static Id
			// field for that property and a nested handler type. There are 22 entries. A name can
			// repeat across classes: ModelClass and ClassOperation both list "IsAbstract", and
			// ModelAttribute and MultipleAssociationRole both list "Multiplicity", each with its
			// own Id and handler. So a lookup has to use the Id or the owning class, not the name
			// alone. Association and MultipleAssociationRole are relationship types, and their
			// properties are listed here as well.
			return new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo[] {
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.NamedElement), "Name", global::dorbevo.Modelling.ClassDiagrams.NamedElement.NameDomainPropertyId, typeof(global::dorbevo.Modelling.ClassDiagrams.NamedElement.NamePropertyHandler)),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.NamedElement), "Description", global::dorbevo.Modelling.ClassDiagrams.NamedElement.DescriptionDomainPropertyId, typeof(global::dorbevo.Modelling.ClassDiagrams.NamedElement.DescriptionPropertyHandler)),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.ModelClass), "Kind", global::dorbevo.Modelling.ClassDiagrams.ModelClass.KindDomainPropertyId, typeof(global::dorbevo.Modelling.ClassDiagrams.ModelClass.KindPropertyHandler)),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.ModelClass), "IsAbstract", global::dorbevo.Modelling.ClassDiagrams.ModelClass.IsAbstractDomainPropertyId, typeof(global::dorbevo.Modelling.ClassDiagrams.ModelClass.IsAbstractPropertyHandler)),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.ModelAttribute), "Type", global::dorbevo.Modelling.ClassDiagrams.ModelAttribute.TypeDomainPropertyId, typeof(global::dorbevo.Modelling.ClassDiagrams.ModelAttribute.TypePropertyHandler)),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.ModelAttribute), "InitialValue", global::dorbevo.Modelling.ClassDiagrams.ModelAttribute.InitialValueDomainPropertyId, typeof(global::dorbevo.Modelling.ClassDiagrams.ModelAttribute.InitialValuePropertyHandler)),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.ModelAttribute), "Multiplicity", global::dorbevo.Modelling.ClassDiagrams.ModelAttribute.MultiplicityDomainPropertyId, typeof(global::dorbevo.Modelling.ClassDiagrams.ModelAttribute.MultiplicityPropertyHandler)),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.ModelAttribute), "NameAndType", global::dorbevo.Modelling.ClassDiagrams.ModelAttribute.NameAndTypeDomainPropertyId, typeof(global::dorbevo.Modelling.ClassDiagrams.ModelAttribute.NameAndTypePropertyHandler)),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.Comment), "Text", global::dorbevo.Modelling.ClassDiagrams.Comment.TextDomainPropertyId, typeof(global::dorbevo.Modelling.ClassDiagrams.Comment.TextPropertyHandler)),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.Operation), "Signature", global::dorbevo.Modelling.ClassDiagrams.Operation.SignatureDomainPropertyId, typeof(global::dorbevo.Modelling.ClassDiagrams.Operation.SignaturePropertyHandler)),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.Operation), "Concurrency", global::dorbevo.Modelling.ClassDiagrams.Operation.ConcurrencyDomainPropertyId, typeof(global::dorbevo.Modelling.ClassDiagrams.Operation.ConcurrencyPropertyHandler)),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.Operation), "Precondition", global::dorbevo.Modelling.ClassDiagrams.Operation.PreconditionDomainPropertyId, typeof(global::dorbevo.Modelling.ClassDiagrams.Operation.PreconditionPropertyHandler)),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.Operation), "Postcondition", global::dorbevo.Modelling.ClassDiagrams.Operation.PostconditionDomainPropertyId, typeof(global::dorbevo.Modelling.ClassDiagrams.Operation.PostconditionPropertyHandler)),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.ClassOperation), "IsAbstract", global::dorbevo.Modelling.ClassDiagrams.ClassOperation.IsAbstractDomainPropertyId, typeof(global::dorbevo.Modelling.ClassDiagrams.ClassOperation.IsAbstractPropertyHandler)),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.Association), "Sort", global::dorbevo.Modelling.ClassDiagrams.Association.SortDomainPropertyId, typeof(global::dorbevo.Modelling.ClassDiagrams.Association.SortPropertyHandler)),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.Association), "SourceMultiplicity", global::dorbevo.Modelling.ClassDiagrams.Association.SourceMultiplicityDomainPropertyId, typeof(global::dorbevo.Modelling.ClassDiagrams.Association.SourceMultiplicityPropertyHandler)),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.Association), "SourceRoleName", global::dorbevo.Modelling.ClassDiagrams.Association.SourceRoleNameDomainPropertyId, typeof(global::dorbevo.Modelling.ClassDiagrams.Association.SourceRoleNamePropertyHandler)),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.Association), "TargetMultiplicity", global::dorbevo.Modelling.ClassDiagrams.Association.TargetMultiplicityDomainPropertyId, typeof(global::dorbevo.Modelling.ClassDiagrams.Association.TargetMultiplicityPropertyHandler)),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.Association), "TargetRoleName", global::dorbevo.Modelling.ClassDiagrams.Association.TargetRoleNameDomainPropertyId, typeof(global::dorbevo.Modelling.ClassDiagrams.Association.TargetRoleNamePropertyHandler)),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.Generalization), "Discriminator", global::dorbevo.Modelling.ClassDiagrams.Generalization.DiscriminatorDomainPropertyId, typeof(global::dorbevo.Modelling.ClassDiagrams.Generalization.DiscriminatorPropertyHandler)),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole), "Multiplicity", global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole.MultiplicityDomainPropertyId, typeof(global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole.MultiplicityPropertyHandler)),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole), "RoleName", global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole.RoleNameDomainPropertyId, typeof(global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole.RoleNamePropertyHandler)),
			};
		}
		
		/// <summary>
		/// Returns DomainRole information for roles exposed by this DomainModel.
		/// Used by the generated DomainModel.EnumerateDomainRoles method.
		/// </summary>
		/// <returns>Array of DomainRoleInfo</returns>
		protected sealed override global::Microsoft.VisualStudio.Modeling.DomainModel.DomainRolePlayerInfo[] GetGeneratedDomainRoles()
		{
			// The array has two entries for each of the same 11 relationship types that
			// createElementLinkMap knows, 22 in all. Each string is the role name on that
			// relationship, and the Id names the role itself, so Generalization contributes
			// "Superclass" and "Subclass". The delete closure's table refers to some of these same
			// role Ids.
			return new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainRolePlayerInfo[] {
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.Association), "Source", global::dorbevo.Modelling.ClassDiagrams.Association.SourceDomainRoleId),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.Association), "Target", global::dorbevo.Modelling.ClassDiagrams.Association.TargetDomainRoleId),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.ClassHasAttributes), "ModelClass", global::dorbevo.Modelling.ClassDiagrams.ClassHasAttributes.ModelClassDomainRoleId),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.ClassHasAttributes), "Attribute", global::dorbevo.Modelling.ClassDiagrams.ClassHasAttributes.AttributeDomainRoleId),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.ModelRootHasComments), "ModelRoot", global::dorbevo.Modelling.ClassDiagrams.ModelRootHasComments.ModelRootDomainRoleId),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.ModelRootHasComments), "Comment", global::dorbevo.Modelling.ClassDiagrams.ModelRootHasComments.CommentDomainRoleId),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.ClassHasOperations), "ModelClass", global::dorbevo.Modelling.ClassDiagrams.ClassHasOperations.ModelClassDomainRoleId),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.ClassHasOperations), "Operation", global::dorbevo.Modelling.ClassDiagrams.ClassHasOperations.OperationDomainRoleId),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.Generalization), "Superclass", global::dorbevo.Modelling.ClassDiagrams.Generalization.SuperclassDomainRoleId),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.Generalization), "Subclass", global::dorbevo.Modelling.ClassDiagrams.Generalization.SubclassDomainRoleId),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation), "Interface", global::dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation.InterfaceDomainRoleId),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation), "Operation", global::dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation.OperationDomainRoleId),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole), "Association", global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole.AssociationDomainRoleId),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole), "Type", global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole.TypeDomainRoleId),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship), "MultipleAssociation", global::dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship.MultipleAssociationDomainRoleId),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship), "AssociationClass", global::dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship.AssociationClassDomainRoleId),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.ModelRootHasTypes), "ModelRoot", global::dorbevo.Modelling.ClassDiagrams.ModelRootHasTypes.ModelRootDomainRoleId),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.ModelRootHasTypes), "Type", global::dorbevo.Modelling.ClassDiagrams.ModelRootHasTypes.TypeDomainRoleId),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.CommentsReferenceTypes), "Comment", global::dorbevo.Modelling.ClassDiagrams.CommentsReferenceTypes.CommentDomainRoleId),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.CommentsReferenceTypes), "Subject", global::dorbevo.Modelling.ClassDiagrams.CommentsReferenceTypes.SubjectDomainRoleId),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.Implementation), "Implement", global::dorbevo.Modelling.ClassDiagrams.Implementation.ImplementDomainRoleId),
				new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainRolePlayerInfo(typeof(global::dorbevo.Modelling.ClassDiagrams.Implementation), "Implementor", global::dorbevo.Modelling.ClassDiagrams.Implementation.ImplementorDomainRoleId),
			};
		}

		#endregion // Domain model reflection

		#region Factory methods

		#region CreateElement

		/// <summary>
		/// Maps each element type that CreateElement can build to the case number of its switch. It
		/// stays null until the first CreateElement call and is then shared by every domain model
		/// instance.
		/// </summary>
		private static global::System.Collections.Generic.Dictionary<global::System.Type,int> createElementMap;

		/// <summary>
		/// Creates an element of specific type that can be added later to a partition.
		/// </summary>
		/// <param name="partition">The partition to create this element in.</param>
		/// <param name="elementType">An element type (must be one of domain model's element types).</param>
		/// <param name="propertyAssignments">Returned element will be initialized with these properties.</param>
		/// <returns></returns>
		public sealed override global::Microsoft.VisualStudio.Modeling.ModelElement CreateElement(global::Microsoft.VisualStudio.Modeling.Partition partition, global::System.Type elementType, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
		{
			// The check comes before the table lookup because Dictionary.TryGetValue throws on a
			// null key. Checking here reports the parameter name to the caller instead.
			if (elementType == null)
			{
				throw new global::System.ArgumentNullException("elementType");
			}

			// Only the first call fills the table; every later call reuses it unchanged.
			if (createElementMap == null)
			{
				// The capacity is only an initial size, and the dictionary grows as needed.
				// Dictionary.Add throws on a duplicate key, so a type may appear once. Each number
				// must match the case of the same number in the switch below.
				createElementMap = new global::System.Collections.Generic.Dictionary<global::System.Type,int>(23);
				// The domain elements take numbers 0 to 7. They are the concrete model classes,
				// each of which has its own case below.
				createElementMap.Add(typeof(global::dorbevo.Modelling.ClassDiagrams.ModelRoot), 0);
				createElementMap.Add(typeof(global::dorbevo.Modelling.ClassDiagrams.ModelClass), 1);
				createElementMap.Add(typeof(global::dorbevo.Modelling.ClassDiagrams.ModelAttribute), 2);
				createElementMap.Add(typeof(global::dorbevo.Modelling.ClassDiagrams.Comment), 3);
				createElementMap.Add(typeof(global::dorbevo.Modelling.ClassDiagrams.ClassOperation), 4);
				createElementMap.Add(typeof(global::dorbevo.Modelling.ClassDiagrams.ModelInterface), 5);
				createElementMap.Add(typeof(global::dorbevo.Modelling.ClassDiagrams.InterfaceOperation), 6);
				createElementMap.Add(typeof(global::dorbevo.Modelling.ClassDiagrams.MultipleAssociation), 7);
				// Numbers 8 to 18 are the diagram, its connectors and its shapes. Presentation
				// elements go through the same factory as model elements.
				createElementMap.Add(typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDiagram), 8);
				createElementMap.Add(typeof(global::dorbevo.Modelling.ClassDiagrams.AssociationConnector), 9);
				createElementMap.Add(typeof(global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRoleConnector), 10);
				createElementMap.Add(typeof(global::dorbevo.Modelling.ClassDiagrams.AssociationClassConnector), 11);
				createElementMap.Add(typeof(global::dorbevo.Modelling.ClassDiagrams.GeneralizationConnector), 12);
				createElementMap.Add(typeof(global::dorbevo.Modelling.ClassDiagrams.ImplementationConnector), 13);
				createElementMap.Add(typeof(global::dorbevo.Modelling.ClassDiagrams.CommentConnector), 14);
				createElementMap.Add(typeof(global::dorbevo.Modelling.ClassDiagrams.CommentBoxShape), 15);
				createElementMap.Add(typeof(global::dorbevo.Modelling.ClassDiagrams.ClassShape), 16);
				createElementMap.Add(typeof(global::dorbevo.Modelling.ClassDiagrams.InterfaceShape), 17);
				createElementMap.Add(typeof(global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationShape), 18);
			}
			
			// Receives the case number when the type is found. It is not used when the type is
			// missing, because that path throws.
			int index;
			// Only exact type matches are found. Every type outside the table throws here,
			// including NamedElement, Operation, ModelType, ClassModelElement and all relationship
			// types, although they appear in GetGeneratedDomainModelTypes.
			if (!createElementMap.TryGetValue(elementType, out index))
			{
				// The message comes from the "UnrecognizedElementType" resource, formatted under
				// the current culture with the type's short Name as its only argument.
				throw new global::System.ArgumentException(global::System.String.Format(global::System.Globalization.CultureInfo.CurrentCulture, global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel.SingletonResourceManager.GetString("UnrecognizedElementType"), elementType.Name), "elementType");
			}
			// Example: a request for typeof(ClassShape) finds 16 in the table, so case 16
			// constructs a ClassShape with the given partition and property assignments.
			switch (index)
			{
				// Neither partition nor propertyAssignments is checked in this method; both pass
				// unchanged to the element's constructor.
				case 0: return new global::dorbevo.Modelling.ClassDiagrams.ModelRoot(partition, propertyAssignments);
				case 1: return new global::dorbevo.Modelling.ClassDiagrams.ModelClass(partition, propertyAssignments);
				case 2: return new global::dorbevo.Modelling.ClassDiagrams.ModelAttribute(partition, propertyAssignments);
				case 3: return new global::dorbevo.Modelling.ClassDiagrams.Comment(partition, propertyAssignments);
				case 4: return new global::dorbevo.Modelling.ClassDiagrams.ClassOperation(partition, propertyAssignments);
				case 5: return new global::dorbevo.Modelling.ClassDiagrams.ModelInterface(partition, propertyAssignments);
				case 6: return new global::dorbevo.Modelling.ClassDiagrams.InterfaceOperation(partition, propertyAssignments);
				case 7: return new global::dorbevo.Modelling.ClassDiagrams.MultipleAssociation(partition, propertyAssignments);
				case 8: return new global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDiagram(partition, propertyAssignments);
				case 9: return new global::dorbevo.Modelling.ClassDiagrams.AssociationConnector(partition, propertyAssignments);
				case 10: return new global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRoleConnector(partition, propertyAssignments);
				case 11: return new global::dorbevo.Modelling.ClassDiagrams.AssociationClassConnector(partition, propertyAssignments);
				case 12: return new global::dorbevo.Modelling.ClassDiagrams.GeneralizationConnector(partition, propertyAssignments);
				case 13: return new global::dorbevo.Modelling.ClassDiagrams.ImplementationConnector(partition, propertyAssignments);
				case 14: return new global::dorbevo.Modelling.ClassDiagrams.CommentConnector(partition, propertyAssignments);
				case 15: return new global::dorbevo.Modelling.ClassDiagrams.CommentBoxShape(partition, propertyAssignments);
				case 16: return new global::dorbevo.Modelling.ClassDiagrams.ClassShape(partition, propertyAssignments);
				case 17: return new global::dorbevo.Modelling.ClassDiagrams.InterfaceShape(partition, propertyAssignments);
				case 18: return new global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationShape(partition, propertyAssignments);
			}
			// This point is reached only when the table holds a number that no case handles.
			// Debug.Assert reports that only in builds where DEBUG is defined.
			System.Diagnostics.Debug.Assert(false, global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel.SingletonResourceManager.GetString("FactoryCreateElementMethodOutOfSync"));
			// In any other build the caller gets null rather than an exception when the table and
			// the switch disagree.
			return null;
		}

		#endregion // CreateElement

		#region CreateElementLink

		/// <summary>
		/// Maps each relationship type to its case number in CreateElementLink. It is filled on the
		/// first call and then shared by all instances, like createElementMap.
		/// </summary>
		private static global::System.Collections.Generic.Dictionary<global::System.Type,int> createElementLinkMap;

		/// <summary>
		/// Creates an element link of specific type that can be added later to a partition.
		/// </summary>
		/// <param name="partition">The partition to create a link in.</param>
		/// <param name="elementLinkType">An element link type (must be one of this domain model's element types).</param>
		/// <param name="roleAssignments">Association between roles (of the link being created) and model elements (to be related once link has been added to a partition).</param>
		/// <param name="propertyAssignments">Returned element link will be initialized with these properties.</param>
		/// <returns></returns>
		public sealed override global::Microsoft.VisualStudio.Modeling.ElementLink CreateElementLink(global::Microsoft.VisualStudio.Modeling.Partition partition, global::System.Type elementLinkType, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
		{
			// The type must be checked before the lookup, for the same null-key reason as in
			// CreateElement.
			if (elementLinkType == null)
			{
				throw new global::System.ArgumentNullException("elementLinkType");
			}
			// Role assignments are required, because every link connects role players.
			// propertyAssignments may still be null here and passes through unchecked.
			if (roleAssignments == null)
			{
				throw new global::System.ArgumentNullException("roleAssignments");
			}

			// Filled once on first use; later calls reuse the same table.
			if (createElementLinkMap == null)
			{
				// The capacity of 11 equals the number of entries added. Each number must match
				// its case in the switch below.
				createElementLinkMap = new global::System.Collections.Generic.Dictionary<global::System.Type,int>(11);
				// Association is a relationship type that also carries properties (Sort, the
				// multiplicities and the role names), as listed in GetGeneratedDomainProperties.
				createElementLinkMap.Add(typeof(global::dorbevo.Modelling.ClassDiagrams.Association), 0);
				createElementLinkMap.Add(typeof(global::dorbevo.Modelling.ClassDiagrams.ClassHasAttributes), 1);
				createElementLinkMap.Add(typeof(global::dorbevo.Modelling.ClassDiagrams.ModelRootHasComments), 2);
				createElementLinkMap.Add(typeof(global::dorbevo.Modelling.ClassDiagrams.ClassHasOperations), 3);
				createElementLinkMap.Add(typeof(global::dorbevo.Modelling.ClassDiagrams.Generalization), 4);
				createElementLinkMap.Add(typeof(global::dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation), 5);
				createElementLinkMap.Add(typeof(global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole), 6);
				createElementLinkMap.Add(typeof(global::dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship), 7);
				createElementLinkMap.Add(typeof(global::dorbevo.Modelling.ClassDiagrams.ModelRootHasTypes), 8);
				createElementLinkMap.Add(typeof(global::dorbevo.Modelling.ClassDiagrams.CommentsReferenceTypes), 9);
				createElementLinkMap.Add(typeof(global::dorbevo.Modelling.ClassDiagrams.Implementation), 10);
			}
			
			// Receives the case number for the requested link type.
			int index;
			// Element types are not in this table, so asking for a ModelClass here throws, just as
			// asking CreateElement for a relationship does.
			if (!createElementLinkMap.TryGetValue(elementLinkType, out index))
			{
				// The message comes from the "UnrecognizedElementLinkType" resource, formatted
				// with the type's short Name.
				throw new global::System.ArgumentException(global::System.String.Format(global::System.Globalization.CultureInfo.CurrentCulture, global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel.SingletonResourceManager.GetString("UnrecognizedElementLinkType"), elementLinkType.Name), "elementLinkType");
			}
			// Example: typeof(Generalization) maps to 4, so case 4 builds a Generalization from
			// the given role and property assignments.
			switch (index)
			{
				// The role assignments supply the elements that will play each role of the new
				// link, such as Source and Target for an Association.
				case 0: return new global::dorbevo.Modelling.ClassDiagrams.Association(partition, roleAssignments, propertyAssignments);
				case 1: return new global::dorbevo.Modelling.ClassDiagrams.ClassHasAttributes(partition, roleAssignments, propertyAssignments);
				case 2: return new global::dorbevo.Modelling.ClassDiagrams.ModelRootHasComments(partition, roleAssignments, propertyAssignments);
				case 3: return new global::dorbevo.Modelling.ClassDiagrams.ClassHasOperations(partition, roleAssignments, propertyAssignments);
				case 4: return new global::dorbevo.Modelling.ClassDiagrams.Generalization(partition, roleAssignments, propertyAssignments);
				case 5: return new global::dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation(partition, roleAssignments, propertyAssignments);
				case 6: return new global::dorbevo.Modelling.ClassDiagrams.MultipleAssociationRole(partition, roleAssignments, propertyAssignments);
				case 7: return new global::dorbevo.Modelling.ClassDiagrams.AssociationClassRelationship(partition, roleAssignments, propertyAssignments);
				case 8: return new global::dorbevo.Modelling.ClassDiagrams.ModelRootHasTypes(partition, roleAssignments, propertyAssignments);
				case 9: return new global::dorbevo.Modelling.ClassDiagrams.CommentsReferenceTypes(partition, roleAssignments, propertyAssignments);
				case 10: return new global::dorbevo.Modelling.ClassDiagrams.Implementation(partition, roleAssignments, propertyAssignments);
			}
			// Reached only if the link table and this switch fall out of step; the assertion fires
			// only in DEBUG builds.
			System.Diagnostics.Debug.Assert(false, global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel.SingletonResourceManager.GetString("FactoryCreateElementLinkMethodOutOfSync"));
			// Outside DEBUG builds the mismatch shows up to the caller as a null link.
			return null;
		}

		#endregion // CreateElementLink

		#endregion // Factory methods

		#region ResourceManager property

		/// <summary>
		/// The instance property hands back the static manager, so every domain model instance
		/// shares one ResourceManager.
		/// </summary>
		public override global::System.Resources.ResourceManager ResourceManager
		{
			// DebuggerStepThrough makes the debugger step over this getter.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Goes through the static property so the manager is created on first use.
				return ClassDiagramsDomainModel.SingletonResourceManager;
			}
		}

		/// <summary>
		/// The base name of the resource manager for this domain model
		/// </summary>
		public const string ResourceBaseName = "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx";

		/// <summary>
		/// Retrieves the singleton resource manager for this domain model
		/// </summary>
		public static global::System.Resources.ResourceManager SingletonResourceManager
		{
			// DebuggerStepThrough also applies here; the lazy creation below is stepped over while
			// debugging.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The manager is built on first access and cached in resourceManager for every
				// later call.
				if (global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel.resourceManager == null)
				{
					// ResourceBaseName is the same string used in the DisplayNameResource and
					// DescriptionResource attributes on this class. It is looked up in the
					// assembly that contains ClassDiagramsDomainModel.
					global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel.resourceManager = new global::System.Resources.ResourceManager(ClassDiagramsDomainModel.ResourceBaseName, typeof(ClassDiagramsDomainModel).Assembly);
				}
				// Every caller receives the same cached instance, including the error-message
				// lookups in CreateElement and CreateElementLink.
				return global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel.resourceManager;
			}
		}
		/// <summary>
		/// Backing field for SingletonResourceManager. It is null until the first access.
		/// </summary>
		private static global::System.Resources.ResourceManager resourceManager;

		#endregion // ResourceManager property

		#region GetClosureFilter

		/// <summary>
		/// Retrieves an IElementVisitorFilter that defines a closure for a particular
		/// cascade operation, e.g. MergeRelate or Delete.
		/// </summary>
		/// <param name="type">ClosureType Move, Copy or Remove</param>
		/// <param name="rootElements">Root elements involved in the cascading operation.</param>
		/// <returns>IElementVisitorFilter specifying traversal for the passed cascade
		/// operation.</returns>
		public override global::Microsoft.VisualStudio.Modeling.IElementVisitorFilter GetClosureFilter(global::Microsoft.VisualStudio.Modeling.ClosureType type, global::System.Collections.Generic.ICollection<global::Microsoft.VisualStudio.Modeling.ModelElement> rootElements)
		{
			// rootElements is not consulted for the copy or delete case. Those filters are
			// therefore the same whatever elements start the operation.
			switch (type)
			{
				// Copy operations get the cached chain built in the CopyClosure property.
				case global::Microsoft.VisualStudio.Modeling.ClosureType.CopyClosure: 
					return CopyClosure;
				// Delete operations get the cached chain built in the DeleteClosure property.
				case global::Microsoft.VisualStudio.Modeling.ClosureType.DeleteClosure: 
					return DeleteClosure;
			}
			// Every other closure type is left entirely to the base DomainModel.
			return base.GetClosureFilter(type, rootElements);
		}

		/// <summary>
		/// The copy filter is built once and then held statically, so every store and domain model
		/// instance shares the same filter object.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.IElementVisitorFilter CopyClosure
		{
			get
			{
				// The chain is built only on the first request; later requests return the stored
				// instance.
				if (copyClosure == null)
				{
					// The chaining filter holds several filters and combines them into one
					// IElementVisitorFilter.
					global::Microsoft.VisualStudio.Modeling.ChainingElementVisitorFilter newClosure = new global::Microsoft.VisualStudio.Modeling.ChainingElementVisitorFilter();
					// The language's own copy closure is added first, before the design-surface
					// filter.
					newClosure.AddFilter(new global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsCopyClosure());
					// The design-surface filter covers diagram-level elements alongside the
					// language's own filter.
					newClosure.AddFilter(new global::Microsoft.VisualStudio.Modeling.Diagrams.CoreDesignSurfaceCopyClosure());
					// The chain is stored only after both filters are added, so the cached copy
					// always holds both.
					copyClosure = newClosure;
				}
				// The same shared instance is returned on every call after the first.
				return copyClosure;
			}
		}
		/// <summary>
		/// Cache behind the CopyClosure property. It stays null until the first copy request.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.IElementVisitorFilter copyClosure;

		/// <summary>
		/// The delete chain is built and cached the same way as the copy chain, but stored in
		/// removeClosure.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.IElementVisitorFilter DeleteClosure
		{
			get
			{
				// The chain is built on the first delete request and reused after that.
				if (removeClosure == null)
				{
					// Holds the language's delete filter and the design-surface delete filter as
					// one filter.
					global::Microsoft.VisualStudio.Modeling.ChainingElementVisitorFilter newClosure = new global::Microsoft.VisualStudio.Modeling.ChainingElementVisitorFilter();
					// The language filter, which allows only the five listed role players to be
					// visited, goes into the chain first.
					newClosure.AddFilter(new global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDeleteClosure());
					// The design-surface delete filter comes second in the chain.
					newClosure.AddFilter(new global::Microsoft.VisualStudio.Modeling.Diagrams.CoreDesignSurfaceDeleteClosure());
					// Cached only once fully built, so later calls never see a partial chain.
					removeClosure = newClosure;
				}
				// Returns the shared delete chain.
				return removeClosure;
			}
		}
		/// <summary>
		/// Backing field for DeleteClosure. Its name differs from the property's, so a search for
		/// "deleteClosure" will not find it.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.IElementVisitorFilter removeClosure;

		#endregion // GetClosureFilter

		#region Rule enable/disable helpers

		/// <summary>
		/// Enable rules for this domain model
		/// </summary>
		/// <param name="store">Store to enable rules for.</param>
		/// <exception cref="System.ArgumentNullException">Thrown if <paramref name="store"/> is <see langword="null"/>.</exception>
		public static void EnableDiagramRules(global::Microsoft.VisualStudio.Modeling.Store store)
		{
			// Checked first, so a null store throws before any rule changes.
			if (store == null)
			{
				throw new global::System.ArgumentNullException("store");
			}
			// Rules are switched on this store's RuleManager, so only this store is affected.
			global::Microsoft.VisualStudio.Modeling.RuleManager ruleManager = store.RuleManager;
			// These are the same eight rule types listed at the end of
			// GetGeneratedDomainModelTypes. A new diagram rule would need a line here and a
			// matching line in DisableDiagramRules.
			ruleManager.EnableRule(typeof(global::dorbevo.Modelling.ClassDiagrams.FixUpDiagram));
			ruleManager.EnableRule(typeof(global::dorbevo.Modelling.ClassDiagrams.DecoratorPropertyChanged));
			ruleManager.EnableRule(typeof(global::dorbevo.Modelling.ClassDiagrams.ConnectorRolePlayerChanged));
			ruleManager.EnableRule(typeof(global::dorbevo.Modelling.ClassDiagrams.CompartmentItemAddRule));
			ruleManager.EnableRule(typeof(global::dorbevo.Modelling.ClassDiagrams.CompartmentItemDeleteRule));
			ruleManager.EnableRule(typeof(global::dorbevo.Modelling.ClassDiagrams.CompartmentItemRolePlayerChangeRule));
			ruleManager.EnableRule(typeof(global::dorbevo.Modelling.ClassDiagrams.CompartmentItemRolePlayerPositionChangeRule));
			ruleManager.EnableRule(typeof(global::dorbevo.Modelling.ClassDiagrams.CompartmentItemChangeRule));
		}

		/// <summary>
		/// Disable rules for this domain model
		/// </summary>
		/// <param name="store">Store to disable rules for.</param>
		/// <exception cref="System.ArgumentNullException">Thrown if <paramref name="store"/> is <see langword="null"/>.</exception>
		public static void DisableDiagramRules(global::Microsoft.VisualStudio.Modeling.Store store)
		{
			// A null store throws before any rule is disabled, leaving all rules as they were.
			if (store == null)
			{
				throw new global::System.ArgumentNullException("store");
			}
			// Works on the same per-store RuleManager that EnableDiagramRules uses.
			global::Microsoft.VisualStudio.Modeling.RuleManager ruleManager = store.RuleManager;
			// Turns off the same eight rules, in the same order, as EnableDiagramRules turns on.
			ruleManager.DisableRule(typeof(global::dorbevo.Modelling.ClassDiagrams.FixUpDiagram));
			ruleManager.DisableRule(typeof(global::dorbevo.Modelling.ClassDiagrams.DecoratorPropertyChanged));
			ruleManager.DisableRule(typeof(global::dorbevo.Modelling.ClassDiagrams.ConnectorRolePlayerChanged));
			ruleManager.DisableRule(typeof(global::dorbevo.Modelling.ClassDiagrams.CompartmentItemAddRule));
			ruleManager.DisableRule(typeof(global::dorbevo.Modelling.ClassDiagrams.CompartmentItemDeleteRule));
			ruleManager.DisableRule(typeof(global::dorbevo.Modelling.ClassDiagrams.CompartmentItemRolePlayerChangeRule));
			ruleManager.DisableRule(typeof(global::dorbevo.Modelling.ClassDiagrams.CompartmentItemRolePlayerPositionChangeRule));
			ruleManager.DisableRule(typeof(global::dorbevo.Modelling.ClassDiagrams.CompartmentItemChangeRule));
		}

		#endregion
	}
	#endregion // DomainModel class
	#region ClassDiagramsDeleteClosureBase class
	/// <summary>
	/// Implements an IElementVisitorFilter that defines the traversal of the domain model associated with 
	/// a designated cascade mode. The closure defines the traversal path for a given operation.
	/// </summary>
	public class ClassDiagramsDeleteClosureBase : global::Microsoft.VisualStudio.Modeling.IElementVisitorFilter
	{
		/// <summary>
		/// Holds the domain role Ids that a delete walk may follow toward their role players. Only
		/// the keys matter, because the code only ever calls Contains.
		/// </summary>
		private global::System.Collections.Specialized.HybridDictionary domainRoles;
		/// <summary>
		/// Creates the dictionary on first access. The constructor below is the first code to touch
		/// it.
		/// </summary>
		private global::System.Collections.Specialized.HybridDictionary DomainRoles
		{
			get
			{
				if (domainRoles == null)
				{
					// HybridDictionary starts out as a small list and switches to a hash table as
					// it grows. Five entries stay well within the small form.
					domainRoles = new global::System.Collections.Specialized.HybridDictionary();
				}
				return domainRoles;
			}
		}

		/// <summary>
		/// Default constructor for ClassDiagramsDeleteClosureBase 
		/// </summary>
		public ClassDiagramsDeleteClosureBase()
		{
			// The key is a role Id, and the value true is never read. HybridDictionary.Add throws
			// on a duplicate key, so listing a role twice would make this constructor throw.
			DomainRoles.Add(global::dorbevo.Modelling.ClassDiagrams.ClassHasAttributes.AttributeDomainRoleId, true);
			// The five listed roles are the child side of ownership links: attribute, comment,
			// class operation, interface operation and type. Example: when a class is deleted, the
			// walk reaches its ClassHasAttributes link, and the target role Attribute is in the
			// table, so the attribute is not blocked. From the attribute, the ModelClass role is
			// absent, so the walk is not allowed back to the owning class.
			DomainRoles.Add(global::dorbevo.Modelling.ClassDiagrams.ModelRootHasComments.CommentDomainRoleId, true);
			DomainRoles.Add(global::dorbevo.Modelling.ClassDiagrams.ClassHasOperations.OperationDomainRoleId, true);
			DomainRoles.Add(global::dorbevo.Modelling.ClassDiagrams.InterfaceHasOperation.OperationDomainRoleId, true);
			// Roles not listed, such as the Source and Target of Association or the Superclass of
			// Generalization, are answered with Never. Deleting a class does not carry the walk on
			// to the classes at the other end of those links.
			DomainRoles.Add(global::dorbevo.Modelling.ClassDiagrams.ModelRootHasTypes.TypeDomainRoleId, true);
		}

		/// <summary>
		/// Specifies whether Relationship should be visited from source element.
		/// </summary>
		/// <param name="walker">walker used to walk the relationship</param>
		/// <param name="sourceElement">source element</param>
		/// <param name="sourceRoleInfo">sourceRoleInfo</param>
		/// <param name="domainRelationshipInfo">domainRelationshipInfo</param>
		/// <param name="targetRelationship">targetRelationship</param>
		/// <returns>VisitorFilterResult</returns>
		public virtual global::Microsoft.VisualStudio.Modeling.VisitorFilterResult ShouldVisitRelationship(global::Microsoft.VisualStudio.Modeling.ElementWalker walker, global::Microsoft.VisualStudio.Modeling.ModelElement sourceElement, global::Microsoft.VisualStudio.Modeling.DomainRoleInfo sourceRoleInfo, global::Microsoft.VisualStudio.Modeling.DomainRelationshipInfo domainRelationshipInfo, global::Microsoft.VisualStudio.Modeling.ElementLink targetRelationship)
		{
			// Every relationship gets DoNotCare, and no argument is checked or read. For deletes,
			// role filtering happens only in ShouldVisitRolePlayer and in the other filters in the
			// chain.
			return global::Microsoft.VisualStudio.Modeling.VisitorFilterResult.DoNotCare;
		}

		/// <summary>
		/// SpecifiesCalled for every DomainProperty in a given Relationship.
		/// </summary>
		/// <param name="walker">walker used to walk the relationship</param>
		/// <param name="sourceElement">source element</param>
		/// <param name="elementLink">elementLink</param>
		/// <param name="targetDomainRole">targetDomainRole</param>
		/// <param name="targetRolePlayer">targetRolePlayer</param>
		/// <returns>VisitorFilterResult</returns>
		public virtual global::Microsoft.VisualStudio.Modeling.VisitorFilterResult ShouldVisitRolePlayer(global::Microsoft.VisualStudio.Modeling.ElementWalker walker, global::Microsoft.VisualStudio.Modeling.ModelElement sourceElement, global::Microsoft.VisualStudio.Modeling.ElementLink elementLink, global::Microsoft.VisualStudio.Modeling.DomainRoleInfo targetDomainRole, global::Microsoft.VisualStudio.Modeling.ModelElement targetRolePlayer)
		{
			// The Id is read below, so a null role is rejected first with its parameter name.
			if (targetDomainRole == null)
			{
				throw new global::System.ArgumentNullException("targetDomainRole");
			}
			// The check looks only at the role being walked toward, not at the source element or
			// the link.
			if (!DomainRoles.Contains(targetDomainRole.Id))
			{
				// Never answers a definite no for any role player outside the five listed roles.
				return global::Microsoft.VisualStudio.Modeling.VisitorFilterResult.Never;
			}
			// For a listed role this filter raises no objection and leaves the decision to the
			// other filters or to the walker.
			return global::Microsoft.VisualStudio.Modeling.VisitorFilterResult.DoNotCare;
		}
	}
	#endregion //ClassDiagramsDeleteClosureBase class
	
	#region ClassDiagramsDeleteClosure class
	/// <summary>
	/// Implements an IElementVisitorFilter that defines the traversal of the domain model associated with 
	/// a designated cascade operation. The closure defines the traversal path for a given operation.
	/// </summary>
	[global::System.CLSCompliant(true)]
	public class ClassDiagramsDeleteClosure: global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDeleteClosureBase, global::Microsoft.VisualStudio.Modeling.IElementVisitorFilter
	{
		/// <summary>
		/// Default constructor for ClassDiagramsDeleteClosure 
		/// </summary>
		public ClassDiagramsDeleteClosure()
		{
		}
	}
	#endregion //ClassDiagramsDeleteClosure class
	
	#region ClassDiagramsCopyClosureBase class
	/// <summary>
	/// Implements an IElementVisitorFilter that defines the traversal of the domain model associated with 
	/// a designated cascade mode. The closure defines the traversal path for a given operation.
	/// </summary>
	public class ClassDiagramsCopyClosureBase : global::Microsoft.VisualStudio.Modeling.IElementVisitorFilter
	{
		/// <summary>
		/// The table that lists which role Ids a copy walk may follow. Only Contains reads it.
		/// </summary>
		private global::System.Collections.Specialized.HybridDictionary domainRoles;
		/// <summary>
		/// Creates the dictionary lazily on first use. It is private, so derived classes cannot add
		/// role Ids through it.
		/// </summary>
		private global::System.Collections.Specialized.HybridDictionary DomainRoles
		{
			get
			{
				if (domainRoles == null)
				{
					// Starts empty. The constructor below adds nothing, so as built here the table
					// holds no role Ids.
					domainRoles = new global::System.Collections.Specialized.HybridDictionary();
				}
				return domainRoles;
			}
		}

		/// <summary>
		/// Default constructor for ClassDiagramsCopyClosureBase 
		/// </summary>
		public ClassDiagramsCopyClosureBase()
		{
		}

		/// <summary>
		/// Specifies whether Relationship should be visited from source element.
		/// </summary>
		/// <param name="walker">walker used to walk the relationship</param>
		/// <param name="sourceElement">source element</param>
		/// <param name="sourceRoleInfo">sourceRoleInfo</param>
		/// <param name="domainRelationshipInfo">domainRelationshipInfo</param>
		/// <param name="targetRelationship">targetRelationship</param>
		/// <returns>VisitorFilterResult</returns>
		public virtual global::Microsoft.VisualStudio.Modeling.VisitorFilterResult ShouldVisitRelationship(global::Microsoft.VisualStudio.Modeling.ElementWalker walker, global::Microsoft.VisualStudio.Modeling.ModelElement sourceElement, global::Microsoft.VisualStudio.Modeling.DomainRoleInfo sourceRoleInfo, global::Microsoft.VisualStudio.Modeling.DomainRelationshipInfo domainRelationshipInfo, global::Microsoft.VisualStudio.Modeling.ElementLink targetRelationship)
		{
			// Unlike the delete filter, copy checks relationships by the source role. A null
			// sourceRoleInfo is rejected before its Id is read.
			if (sourceRoleInfo == null)
			{
				throw new global::System.ArgumentNullException("sourceRoleInfo");
			}
			// With the table empty as constructed, Contains is false for every role, so any
			// non-null sourceRoleInfo is answered with Never.
			if (!DomainRoles.Contains(sourceRoleInfo.Id))
			{
				// Never answers a definite no for following this relationship from the source
				// element.
				return global::Microsoft.VisualStudio.Modeling.VisitorFilterResult.Never;
			}
			// Reached only for a role Id present in the table, and none are added in this class.
			return global::Microsoft.VisualStudio.Modeling.VisitorFilterResult.DoNotCare;
		}

		/// <summary>
		/// SpecifiesCalled for every DomainProperty in a given Relationship.
		/// </summary>
		/// <param name="walker">walker used to walk the relationship</param>
		/// <param name="sourceElement">source element</param>
		/// <param name="elementLink">elementLink</param>
		/// <param name="targetDomainRole">targetDomainRole</param>
		/// <param name="targetRolePlayer">targetRolePlayer</param>
		/// <returns>VisitorFilterResult</returns>
		public virtual global::Microsoft.VisualStudio.Modeling.VisitorFilterResult ShouldVisitRolePlayer(global::Microsoft.VisualStudio.Modeling.ElementWalker walker, global::Microsoft.VisualStudio.Modeling.ModelElement sourceElement, global::Microsoft.VisualStudio.Modeling.ElementLink elementLink, global::Microsoft.VisualStudio.Modeling.DomainRoleInfo targetDomainRole, global::Microsoft.VisualStudio.Modeling.ModelElement targetRolePlayer)
		{
			// The same null check as on the delete side, made before targetDomainRole.Id is read.
			if (targetDomainRole == null)
			{
				throw new global::System.ArgumentNullException("targetDomainRole");
			}
			// The target role is tested against the same table as ShouldVisitRelationship uses.
			if (!DomainRoles.Contains(targetDomainRole.Id))
			{
				// With no Ids in the table, every non-null target role is answered with Never.
				return global::Microsoft.VisualStudio.Modeling.VisitorFilterResult.Never;
			}
			// This filter returns DoNotCare only for a target role that appears in its table.
			return global::Microsoft.VisualStudio.Modeling.VisitorFilterResult.DoNotCare;
		}
	}
	#endregion //ClassDiagramsCopyClosureBase class
	
	#region ClassDiagramsCopyClosure class
	/// <summary>
	/// Implements an IElementVisitorFilter that defines the traversal of the domain model associated with 
	/// a designated cascade operation. The closure defines the traversal path for a given operation.
	/// </summary>
	[global::System.CLSCompliant(true)]
	public class ClassDiagramsCopyClosure: global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsCopyClosureBase, global::Microsoft.VisualStudio.Modeling.IElementVisitorFilter
	{
		/// <summary>
		/// Default constructor for ClassDiagramsCopyClosure 
		/// </summary>
		public ClassDiagramsCopyClosure()
		{
		}
	}
	#endregion //ClassDiagramsCopyClosure class
}
#pragma warning restore 1591
