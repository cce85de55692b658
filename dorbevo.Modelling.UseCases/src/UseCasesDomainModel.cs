/*
 * Registers the use-case domain model with the modeling store: it reports the generated classes,
 * properties and roles, creates elements and links from a runtime type, supplies the shared
 * resource manager for localized strings and chooses the copy and delete closure filters.
 * CreateElement and CreateElementLink each build a static type-to-index map on their first call
 * and then switch on that index to call the matching constructor, so map entries and case labels
 * must stay in step. The resource manager and both closure filters are also static, built on first
 * access and then shared by every instance. Two static helpers switch the same three diagram rule
 * types on and off in a given store's rule manager.
 */
using System;
using System.Collections.Generic;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.UseCases
{
    #region UseCasesDomainModel
    /// <summary>
    /// DomainModel UseCases
    /// </summary>
	[DomainObjectId("f803474c-f049-4944-be8b-51186316a7c4")]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.UseCases.UseCasesDomainModel.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.UseCases.UseCasesDomainModel.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	public class UseCasesDomainModel : DomainModel
    {
        #region Fields
        /// <summary>
        /// Maps each creatable element type to its case label in CreateElement; null until
        /// CreateElement first runs, and static, so one map serves every store and model instance.
        /// </summary>
        private static Dictionary<Type, int> createElementMap;
        /// <summary>
        /// Maps each relationship type to its case label in CreateElementLink; built on that
        /// method's first call and shared across all instances.
        /// </summary>
        private static Dictionary<Type, int> createElementLinkMap;
        /// <summary>
        /// Backing field for SingletonResourceManager, null until that property is first read.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceManager;
        /// <summary>
        /// Cached copy filter chain returned by the CopyClosure property once built.
        /// </summary>
        private static IElementVisitorFilter copyClosure;
        /// <summary>
        /// Backing field for the DeleteClosure property, despite its name; built on first read and
        /// then reused.
        /// </summary>
        private static IElementVisitorFilter removeClosure;
        #endregion
        #region Constructor, domain model Id

        /// <summary>
        /// UseCasesDomainModel domain model Id
        /// </summary>
        public static readonly Guid DomainModelId = new Guid(0xf803474c, 0xf049, 0x4944, 0xbe, 0x8b, 0x51, 0x18, 0x63, 0x16, 0xa7, 0xc4);
        /// <summary>
        /// UseCasesDomainModel constructor, auto-generated
        /// </summary>
        /// <param name="store">Store in which this domain model has to be loaded.</param>
        public UseCasesDomainModel(Store store)
            : base(store, DomainModelId)
        {
        }

        #endregion
        #region Initialization methods

        #region Domain model reflection
        /// <summary>
        /// Initialize classes
        /// </summary>
        /// <returns>List of types that were initialized from ClassData.xml</returns>
        protected sealed override System.Type[] GetGeneratedDomainModelTypes()
        {
            // The array size must match the number of assignments below: a larger size leaves null
            // slots and a smaller one throws IndexOutOfRangeException. Slots 0-6 hold domain
            // classes, 7-13 relationships, 14-22 the diagram, connectors and shapes, and 23-25 the
            // rule types.
            Type[] types = new Type[26];
            types[0] = typeof(NamedElement);
            types[1] = typeof(UseCaseModel);
            types[2] = typeof(UseCaseElement);
            types[3] = typeof(UseCase);
            types[4] = typeof(Actor);
            types[5] = typeof(Comment);
            types[6] = typeof(CommentedElement);
            types[7] = typeof(ModelHasElements);
            types[8] = typeof(Generalization);
            types[9] = typeof(Extend);
            types[10] = typeof(Include);
            types[11] = typeof(Association);
            types[12] = typeof(ModelHasComments);
            types[13] = typeof(CommentSubjects);
            types[14] = typeof(UseCaseDiagram);
            types[15] = typeof(CommentConnector);
            types[16] = typeof(AssociationConnector);
            types[17] = typeof(ExtendLink);
            types[18] = typeof(IncludeLink);
            types[19] = typeof(GeneralizationLink);
            types[20] = typeof(CommentBoxShape);
            types[21] = typeof(UseCaseShape);
            types[22] = typeof(ActorShape);
            // These last three are the same rule types that EnableDiagramRules and
            // DisableDiagramRules pass to the rule manager, so they are registered with the model
            // here as well.
            types[23] = typeof(FixUpDiagram);
            types[24] = typeof(DecoratorPropertyChanged);
            types[25] = typeof(ConnectorRolePlayerChanged);

            return types;
        }
        /// <summary>
        /// Initialize properties
        /// </summary>
        /// <returns>List of properties that were initialized from ClassData.xml</returns>
        protected sealed override DomainModel.DomainMemberInfo[] GetGeneratedDomainProperties()
        {
            // Each entry ties an owning class, the property's name, its domain property id and the
            // handler type that reads and writes the value; NamedElement's two properties are
            // declared once here and inherited by its subclasses.
            DomainMemberInfo[] properties = new DomainMemberInfo[8];
            properties[0] = new DomainMemberInfo(typeof(NamedElement), "Name", NamedElement.NameDomainPropertyId, typeof(NamedElement.NamePropertyHandler));
            properties[1] = new DomainMemberInfo(typeof(NamedElement), "Description", NamedElement.DescriptionDomainPropertyId, typeof(NamedElement.DescriptionPropertyHandler));
            properties[2] = new DomainMemberInfo(typeof(UseCaseElement), "Kind", UseCaseElement.KindDomainPropertyId, typeof(UseCaseElement.KindPropertyHandler));
            properties[3] = new DomainMemberInfo(typeof(UseCase), "Precondition", UseCase.PreconditionDomainPropertyId, typeof(UseCase.PreconditionPropertyHandler));
            properties[4] = new DomainMemberInfo(typeof(UseCase), "PostCondition", UseCase.PostConditionDomainPropertyId, typeof(UseCase.PostConditionPropertyHandler));
            properties[5] = new DomainMemberInfo(typeof(Extend), "ExtensionPoint", Extend.ExtensionPointDomainPropertyId, typeof(Extend.ExtensionPointPropertyHandler));
            properties[6] = new DomainMemberInfo(typeof(Association), "SourceMultiplicity", Association.SourceMultiplicityDomainPropertyId, typeof(Association.SourceMultiplicityPropertyHandler));
            properties[7] = new DomainMemberInfo(typeof(Association), "TargetMultiplicity", Association.TargetMultiplicityDomainPropertyId, typeof(Association.TargetMultiplicityPropertyHandler));

            return properties;
        }
        /// <summary>
        /// Initialize roles
        /// </summary>
        /// <returns>List of roles that were initialized from ClassData.xml</returns>
        protected sealed override DomainModel.DomainRolePlayerInfo[] GetGeneratedDomainRoles()
        {
            // Roles come in pairs, the first and second role of each of the seven relationships,
            // so the array holds 7 × 2 = 14 entries; ModelHasComments and CommentSubjects each
            // have a role named Comment, told apart by their ids.
            DomainRolePlayerInfo[] roles = new DomainRolePlayerInfo[14];
            roles[0] = new DomainRolePlayerInfo(typeof(ModelHasElements), "UseCaseModel", ModelHasElements.UseCaseModelDomainRoleId);
            roles[1] = new DomainRolePlayerInfo(typeof(ModelHasElements), "UseCaseElement", ModelHasElements.UseCaseElementDomainRoleId);
            roles[2] = new DomainRolePlayerInfo(typeof(Generalization), "Subtype", Generalization.SubtypeDomainRoleId);
            roles[3] = new DomainRolePlayerInfo(typeof(Generalization), "SuperType", Generalization.SuperTypeDomainRoleId);
            roles[4] = new DomainRolePlayerInfo(typeof(Extend), "Extending", Extend.ExtendingDomainRoleId);
            roles[5] = new DomainRolePlayerInfo(typeof(Extend), "Extended", Extend.ExtendedDomainRoleId);
            roles[6] = new DomainRolePlayerInfo(typeof(Include), "Including", Include.IncludingDomainRoleId);
            roles[7] = new DomainRolePlayerInfo(typeof(Include), "Included", Include.IncludedDomainRoleId);
            roles[8] = new DomainRolePlayerInfo(typeof(Association), "AssociationFrom", Association.AssociationFromDomainRoleId);
            roles[9] = new DomainRolePlayerInfo(typeof(Association), "AssociationTo", Association.AssociationToDomainRoleId);
            roles[10] = new DomainRolePlayerInfo(typeof(ModelHasComments), "UseCaseModel", ModelHasComments.UseCaseModelDomainRoleId);
            roles[11] = new DomainRolePlayerInfo(typeof(ModelHasComments), "Comment", ModelHasComments.CommentDomainRoleId);
            roles[12] = new DomainRolePlayerInfo(typeof(CommentSubjects), "Comment", CommentSubjects.CommentDomainRoleId);
            roles[13] = new DomainRolePlayerInfo(typeof(CommentSubjects), "Subject", CommentSubjects.SubjectDomainRoleId);

            return roles;
        }

        #endregion
        #region Factory methods

        /// <summary>
        /// Creates an element of the specified type.
        /// </summary>
        public sealed override ModelElement CreateElement(Partition partition, Type elementType, PropertyAssignment[] propertyAssignments)
        {
            // A null type is rejected here, before it reaches the dictionary lookup, so the
            // exception names the elementType parameter.
            if (elementType == null)
            {
                throw new System.ArgumentNullException("elementType");
            }

            // Build the map of element types on first use
            if (createElementMap == null)
            {
                // Only thirteen concrete types are mapped, with room for 16; NamedElement,
                // UseCaseElement, CommentedElement, the relationships and the rule types are
                // absent, so requesting any of them fails the lookup below.
                createElementMap = new Dictionary<Type, int>(16);
                createElementMap.Add(typeof(UseCaseModel), 0);
                createElementMap.Add(typeof(UseCase), 1);
                createElementMap.Add(typeof(Actor), 2);
                createElementMap.Add(typeof(Comment), 3);
                createElementMap.Add(typeof(UseCaseDiagram), 4);
                createElementMap.Add(typeof(CommentConnector), 5);
                createElementMap.Add(typeof(AssociationConnector), 6);
                createElementMap.Add(typeof(ExtendLink), 7);
                createElementMap.Add(typeof(IncludeLink), 8);
                createElementMap.Add(typeof(GeneralizationLink), 9);
                createElementMap.Add(typeof(CommentBoxShape), 10);
                createElementMap.Add(typeof(UseCaseShape), 11);
                createElementMap.Add(typeof(ActorShape), 12);
            }

            // Switch on element type and call appropriate constructor
            int metaClassIndex;
            // The lookup matches the exact Type, so a subclass of a mapped type is not found and
            // is not built as its base class.
            if (!createElementMap.TryGetValue(elementType, out metaClassIndex))
            {
                // Unknown types raise ArgumentException whose text is the localized
                // UnrecognizedElementType string formatted with the type's short Name; for
                // example, typeof(NamedElement) ends here.
                throw new System.ArgumentException(String.Format(System.Globalization.CultureInfo.CurrentCulture, SingletonResourceManager.GetString("UnrecognizedElementType"), elementType.Name), "elementType");
            }

            // Example: typeof(Actor) maps to index 2, so case 2 runs and returns new
            // Actor(partition, propertyAssignments) with the caller's partition and property
            // assignments passed straight through.
            switch (metaClassIndex)
            {
                case 0:
                    return new UseCaseModel(partition, propertyAssignments);
                case 1:
                    return new UseCase(partition, propertyAssignments);
                case 2:
                    return new Actor(partition, propertyAssignments);
                case 3:
                    return new Comment(partition, propertyAssignments);
                case 4:
                    return new UseCaseDiagram(partition, propertyAssignments);
                case 5:
                    return new CommentConnector(partition, propertyAssignments);
                case 6:
                    return new AssociationConnector(partition, propertyAssignments);
                case 7:
                    return new ExtendLink(partition, propertyAssignments);
                case 8:
                    return new IncludeLink(partition, propertyAssignments);
                case 9:
                    return new GeneralizationLink(partition, propertyAssignments);
                case 10:
                    return new CommentBoxShape(partition, propertyAssignments);
                case 11:
                    return new UseCaseShape(partition, propertyAssignments);
                case 12:
                    return new ActorShape(partition, propertyAssignments);
            }
            // Indexes 0 to 12 each have a case, so this return is only reached if the map gains an
            // index that has no matching case.
            return null;
        }
        /// <summary>
        /// Creates an element link of the specified type.
        /// </summary>
        public sealed override ElementLink CreateElementLink(Partition partition, Type elementLinkType, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
        {
            // Both the link type and the role assignments are required; propertyAssignments gets
            // no null check here and is handed on as given.
            if (elementLinkType == null)
            {
                throw new System.ArgumentNullException("elementLinkType");
            }
            // A link needs role players to connect, so a null role array is rejected before any
            // lookup.
            if (roleAssignments == null)
            {
                throw new System.ArgumentNullException("roleAssignments");
            }

            // Build the map of element link types on first use
            if (createElementLinkMap == null)
            {
                // Exactly the seven relationships whose roles are declared in
                // GetGeneratedDomainRoles, so the capacity of 7 matches the entry count.
                createElementLinkMap = new Dictionary<Type, int>(7);
                createElementLinkMap.Add(typeof(ModelHasElements), 0);
                createElementLinkMap.Add(typeof(Generalization), 1);
                createElementLinkMap.Add(typeof(Extend), 2);
                createElementLinkMap.Add(typeof(Include), 3);
                createElementLinkMap.Add(typeof(Association), 4);
                createElementLinkMap.Add(typeof(ModelHasComments), 5);
                createElementLinkMap.Add(typeof(CommentSubjects), 6);
            }

            // Switch on element type and call appropriate constructor
            int metaRelationshipIndex;
            // As in CreateElement, the Type must match exactly; an unmapped type raises
            // ArgumentException with the localized UnrecognizedElementLinkType message.
            if (!createElementLinkMap.TryGetValue(elementLinkType, out metaRelationshipIndex))
            {
                throw new System.ArgumentException(String.Format(System.Globalization.CultureInfo.CurrentCulture, SingletonResourceManager.GetString("UnrecognizedElementLinkType"), elementLinkType.Name), "elementLinkType");
            }

            // Example: typeof(Include) maps to index 3, which calls the Include constructor with
            // the partition, role assignments and property assignments.
            switch (metaRelationshipIndex)
            {
                case 0:
                    return new ModelHasElements(partition, roleAssignments, propertyAssignments);
                case 1:
                    return new Generalization(partition, roleAssignments, propertyAssignments);
                case 2:
                    return new Extend(partition, roleAssignments, propertyAssignments);
                case 3:
                    return new Include(partition, roleAssignments, propertyAssignments);
                case 4:
                    return new Association(partition, roleAssignments, propertyAssignments);
                case 5:
                    return new ModelHasComments(partition, roleAssignments, propertyAssignments);
                case 6:
                    return new CommentSubjects(partition, roleAssignments, propertyAssignments);
            }
            // With indexes 0 to 6 each covered by a case, this is only reached if the map and the
            // switch fall out of step.
            return null;
        }
        #endregion
        #region Resource manager
        /// <summary>
        /// Name of the ResourceBase
        /// </summary>
        public const string ResourceBaseName = "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx";
        /// <summary>
        /// Accessor to the singleton ResourceManager associated with DomainModelResx
        /// </summary>
        public override global::System.Resources.ResourceManager ResourceManager
        {
            // The instance property defers to the static singleton, so the per-model
            // ResourceManager and SingletonResourceManager return the same object.
            [global::System.Diagnostics.DebuggerStepThrough]
            get
            {
                // Reading through the static accessor triggers the lazy creation when nothing has
                // been created yet.
                return global::dorbevo.Modelling.UseCases.UseCasesDomainModel.SingletonResourceManager;
            }
        }
        /// <summary>
        /// Accessor to the singleton ResourceManager associated with DomainModelResx
        /// </summary>
        public static global::System.Resources.ResourceManager SingletonResourceManager
        {
            // Also used directly from static contexts to fetch message strings such as
            // UnrecognizedElementType.
            [global::System.Diagnostics.DebuggerStepThrough]
            get
            {
                // Created on first read and kept for the life of the process; later reads return
                // the same instance.
                if (global::dorbevo.Modelling.UseCases.UseCasesDomainModel.resourceManager == null)
                {
                    // Resources are looked up in this class's own assembly under ResourceBaseName,
                    // the same base name given to the display-name and description attributes on
                    // the class.
                    global::dorbevo.Modelling.UseCases.UseCasesDomainModel.resourceManager = new global::System.Resources.ResourceManager(ResourceBaseName, typeof(UseCasesDomainModel).Assembly);
                }

                return global::dorbevo.Modelling.UseCases.UseCasesDomainModel.resourceManager;
            }
        }
        #endregion
        #region Filters
        /// <summary>
        /// Gets an <see cref="IElementVisitorFilter"/> that guides ElementWalker to a
        /// closure based on the closure type.
        /// </summary>
        /// <param name="type">Closure type</param>
        /// <param name="rootElements">Collection of model elements for which the
        /// walker will be called. The collection is provided to the caller of
        /// GetClosureFilter if caller needs to perform any analysis on it.</param>
        public override IElementVisitorFilter GetClosureFilter(ClosureType type, ICollection<ModelElement> rootElements)
        {
            // Only copy and delete closures are customized; every other closure type is answered
            // by the base model.
            switch (type)
            {
                case ClosureType.CopyClosure:
                    return UseCasesDomainModel.CopyClosure;
                case ClosureType.DeleteClosure:
                    return UseCasesDomainModel.DeleteClosure;
                default:
                    return base.GetClosureFilter(type, rootElements);
            }
        }
        /// <summary>
        /// Shared by every store; the filter chain is assembled once and the same object is
        /// returned on each call.
        /// </summary>
        private static IElementVisitorFilter CopyClosure
        {
            get
            {
                if (UseCasesDomainModel.copyClosure == null)
                {
                    // The model's own copy closure is added first and the diagram library's core
                    // design-surface copy closure second, so one chain covers both model elements
                    // and diagram elements.
                    ChainingElementVisitorFilter copyFilter = new ChainingElementVisitorFilter();
                    copyFilter.AddFilter(new UseCasesCopyClosure());
                    copyFilter.AddFilter(new Microsoft.VisualStudio.Modeling.Diagrams.CoreDesignSurfaceCopyClosure());
                    UseCasesDomainModel.copyClosure = copyFilter;
                }
                return UseCasesDomainModel.copyClosure;
            }
        }
        /// <summary>
        /// Mirrors CopyClosure for deletion, caching its chain in the removeClosure field.
        /// </summary>
        private static IElementVisitorFilter DeleteClosure
        {
            get
            {
                if (UseCasesDomainModel.removeClosure == null)
                {
                    // Combines the model's delete closure with the diagram library's core
                    // design-surface delete closure in a single chain.
                    ChainingElementVisitorFilter deleteFilter = new ChainingElementVisitorFilter();
                    deleteFilter.AddFilter(new UseCasesDeleteClosure());
                    deleteFilter.AddFilter(new Microsoft.VisualStudio.Modeling.Diagrams.CoreDesignSurfaceDeleteClosure());
                    UseCasesDomainModel.removeClosure = deleteFilter;
                }
                return UseCasesDomainModel.removeClosure;
            }
        }
        #endregion
        #region Rule helpers
        /// <summary>
        /// Enables diagram rules. Diagram rules must be explicitly enabled
        /// after creating a new diagram and disabled before disposing the
        /// store.
        /// </summary>
        /// <param name="store">The Store that contains the diagram</param>
        public static void EnableDiagramRules(Store store)
        {
            // A null store is rejected before its rule manager is read.
            if (store == null)
            {
                throw new System.ArgumentNullException("store");
            }
            RuleManager ruleManager = store.RuleManager;
            // These three rule types must match the list in DisableDiagramRules, so that disabling
            // turns off exactly what enabling turned on.
            ruleManager.EnableRule(typeof(global::dorbevo.Modelling.UseCases.FixUpDiagram));
            ruleManager.EnableRule(typeof(global::dorbevo.Modelling.UseCases.DecoratorPropertyChanged));
            ruleManager.EnableRule(typeof(global::dorbevo.Modelling.UseCases.ConnectorRolePlayerChanged));
        }
        /// <summary>
        /// Disables diagram rules.
        /// </summary>
        /// <param name="store">The Store that contains the diagram</param>
        public static void DisableDiagramRules(Store store)
        {
            // Same guard as EnableDiagramRules: the store must be non-null before its rule manager
            // is used.
            if (store == null)
            {
                throw new System.ArgumentNullException("store");
            }
            RuleManager ruleManager = store.RuleManager;
            // Turns off the same three rules EnableDiagramRules turns on, in the same order.
            ruleManager.DisableRule(typeof(global::dorbevo.Modelling.UseCases.FixUpDiagram));
            ruleManager.DisableRule(typeof(global::dorbevo.Modelling.UseCases.DecoratorPropertyChanged));
            ruleManager.DisableRule(typeof(global::dorbevo.Modelling.UseCases.ConnectorRolePlayerChanged));
        }
        #endregion

        #endregion
    }
    #endregion
}
