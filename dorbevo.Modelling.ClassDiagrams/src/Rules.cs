using System;
using System.Collections;
using System.Collections.ObjectModel;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

using Modeller= dorbevo.Modelling.ClassDiagrams;
namespace dorbevo.Modelling.ClassDiagrams
{
    /// <summary>
    /// Rule: Fixup diagram
    /// </summary>
    [RuleOn(typeof(Modeller::MultipleAssociation), FireTime=TimeToFire.TopLevelCommit, Priority = 300020, InitiallyDisabled = true)]
    [RuleOn(typeof(Modeller::ModelInterface), FireTime=TimeToFire.TopLevelCommit, Priority = 300020, InitiallyDisabled = true)]
    [RuleOn(typeof(Modeller::AssociationClassRelationship), FireTime = TimeToFire.TopLevelCommit, Priority = 300100, InitiallyDisabled = true)]
    [RuleOn(typeof(Modeller::MultipleAssociationRole), FireTime = TimeToFire.TopLevelCommit, Priority = 300100, InitiallyDisabled = true)]
    [RuleOn(typeof(Modeller::ModelClass), FireTime=TimeToFire.TopLevelCommit, Priority = 300020, InitiallyDisabled = true)]
    [RuleOn(typeof(Modeller::CommentsReferenceTypes), FireTime = TimeToFire.TopLevelCommit, Priority = 300100, InitiallyDisabled = true)]
    [RuleOn(typeof(Modeller::Generalization), FireTime = TimeToFire.TopLevelCommit, Priority = 300100, InitiallyDisabled = true)]
    [RuleOn(typeof(Modeller::Implementation), FireTime = TimeToFire.TopLevelCommit, Priority = 300100, InitiallyDisabled = true)]
    [RuleOn(typeof(Modeller::Comment), FireTime = TimeToFire.TopLevelCommit, Priority = 300020, InitiallyDisabled = true)]
    [RuleOn(typeof(Modeller::Association), FireTime = TimeToFire.TopLevelCommit, Priority = 300100, InitiallyDisabled = true)]
    internal sealed class FixUpDiagram : AddRule
    {
        /// <summary>
        /// Places a shape or connector for each newly added element on the diagram that owns its
        /// parent. Each element type is mapped to a parent by the helpers below.
        /// </summary>
        public override void ElementAdded(ElementAddedEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }
            ModelElement element = e.ModelElement;
            // The element may have been added and then deleted inside the same transaction,
            // because the rule fires at top-level commit. Creating a shape for it then would leave
            // a shape with no model element behind it.
            if (element.IsDeleted)
            {
                return;
            }
            ModelElement parent;
            // ElementLink is tested first. Links such as associations and generalizations are
            // placed by locating their end shapes, while elements other than links are placed on
            // their ModelRoot.
            if (element is ElementLink)
            {
                parent = GetParentForRelationship((ElementLink)element);
            }
            else if (element is Modeller::MultipleAssociation)
            {
                parent = GetParentForMultipleAssociation((Modeller::MultipleAssociation)element);
            }
            else if (element is Modeller::ModelInterface)
            {
                parent = GetParentForModelInterface((Modeller::ModelInterface)element);
            }
            else if (element is Modeller::ModelClass)
            {
                parent = GetParentForModelClass((Modeller::ModelClass)element);
            }
            else if (element is Modeller::Comment)
            {
                parent = GetParentForComment((Modeller::Comment)element);
            }
            else
            {
                parent = null;
            }
            // A null parent means no diagram host was found, so the element is left without a
            // shape rather than causing an error.
            if (parent != null)
            {
                Diagram.FixUpDiagram(parent, element);
            }
        }

        /// <summary>
        /// Returns the element's ModelRoot, or null if the element is not yet attached to one.
        /// </summary>
        public static ModelRoot GetParentForModelClass(Modeller::ModelType root)
        {
    ModelRoot parent = root.ModelRoot;
    if(parent == null)
    {
        return null;
    }
    return parent;
        }
        public static ModelRoot GetParentForModelInterface(Modeller::ModelType root)
        {
    ModelRoot parent = root.ModelRoot;
    if(parent == null)
    {
        return null;
    }
    return parent;
        }
        public static ModelRoot GetParentForComment(Modeller::Comment root)
        {
    ModelRoot parent = root.ModelRoot;
    if(parent == null)
    {
        return null;
    }
    return parent;
        }
        public static ModelRoot GetParentForMultipleAssociation(Modeller::ModelType root)
        {
    ModelRoot parent = root.ModelRoot;
    if(parent == null)
    {
        return null;
    }
    return parent;
        }
        /// <summary>
        /// Finds the model element of the diagram or swimlane that should host a connector between
        /// the link's two ends.
        /// </summary>
        private static ModelElement GetParentForRelationship(ElementLink elementLink)
        {
            ReadOnlyCollection<ModelElement> roleMembers = elementLink.LinkedElements;
            // Only links with exactly two role players are placed on a diagram. Links with any
            // other count fall through and return null, so FixUpDiagram is never called for them.
            if (roleMembers.Count == 2)
            {
                // First try to resolve the root using precreated shapes; if those can't be found then use just the model element.
                ShapeElement fromShape =  roleMembers[0] as ShapeElement;
                ShapeElement toShape = roleMembers[1] as ShapeElement;
                // A role player that is not itself a shape is mapped to its first presented shape.
                // If it is shown on several diagrams, whichever shape the presentation collection
                // yields first decides the parent.
                if (fromShape == null)
                {
                    LinkedElementCollection<PresentationElement> pels = PresentationViewsSubject.GetPresentation(roleMembers[0]);
                    foreach (PresentationElement pel in pels)
                    {
                        ShapeElement tmp = (pel as ShapeElement);
                        if (tmp != null)
                        {
                            fromShape = tmp;
                            break;
                        }
                    }
                }
                if (toShape == null)
                {
                    LinkedElementCollection<PresentationElement> pels = PresentationViewsSubject.GetPresentation(roleMembers[1]);
                    foreach (PresentationElement pel in pels)
                    {
                        ShapeElement tmp = (pel as ShapeElement);
                        if (tmp != null)
                        {
                            toShape = tmp;
                            break;
                        }
                    }
                }

                // If either end has no shape yet, the link cannot be placed and the method returns
                // null.
                if (fromShape != null && toShape != null)
                {
                    // now find the lowest joint parent by walking up the shape tree
                    ShapeElement currentFrom = fromShape.ParentShape;
                    ShapeElement toParent = toShape.ParentShape;
                    // The outer loop starts at the From shape's parent and climbs toward the root.
                    // It stops at the first parent that also lies on the To shape's parent chain,
                    // so the loop stops on the lowest shared parent. For example, if From sits in
                    // swimlane S on diagram D and To sits directly on D, the loop passes S and
                    // stops at D.
                    while (currentFrom != null && currentFrom != toParent)
                    {
                        // look for currentFrom among the parents of the To shape
                        ShapeElement currentTo = toParent;
                        while (currentTo != null && currentTo != currentFrom)
                        {
                            currentTo = currentTo.ParentShape;
                        }
                        if (currentTo == currentFrom)
                        {
                            break;
                        }
                        // Step through the From off to root
                        currentFrom = currentFrom.ParentShape;
                    }

                    // At this point currentFrom will point to the lowest shape parent in both chains, or is Null if no correlation could be found
                    while (currentFrom != null)
                    {
                        if (currentFrom is Diagram || currentFrom is SwimlaneShape)
                        {
                            return currentFrom.ModelElement;
                        }
                        currentFrom = currentFrom.ParentShape;
                    }
                }
            }
            return null;
        }  
    }
    /// <summary>
    /// Rule: AddClassAttributeCompartment
    /// </summary>
    [RuleOn(typeof(Modeller::InterfaceHasOperation), FireTime=TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
    [RuleOn(typeof(Modeller::ClassHasAttributes), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
    [RuleOn(typeof(Modeller::ClassHasOperations), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
    internal sealed class CompartmentItemAddRule : AddRule
    {
        /// <summary>
        /// ElementAdded event handler for ClassHasAttributes.
        /// </summary>
        /// <param name="e"></param>
        public override void ElementAdded(ElementAddedEventArgs e)
        {
            ElementAdded(e, false);
        }

        /// <summary>
        /// Internal call that either repaints the shapes or re-initializes their compartments
        /// </summary>
        internal static void ElementAdded(ElementAddedEventArgs e, bool repaintOnly)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            // A link added and then removed within the same transaction has no live class left to
            // refresh.
            if (e.ModelElement.IsDeleted)
            {
                // Return if the added element has been deleted.
                return;
            }

            // These checks are independent if statements rather than else-if, so a link type
            // matching more than one relationship updates every compartment it touches.
            if (e.ModelElement is Modeller::ClassHasAttributes)
            {
                ICollection affectedElements =  GetModelClassForClassShapeAttributesCompartmentFromLastLink((Modeller::ClassHasAttributes)e.ModelElement);
                UpdateCompartments(affectedElements, typeof(ClassShape), "AttributesCompartment", repaintOnly);
            }
            
            if (e.ModelElement is Modeller::ClassHasOperations)
            {
                ICollection affectedElements =  GetModelClassForClassShapeOperationsCompartmentFromLastLink((Modeller::ClassHasOperations)e.ModelElement);
                UpdateCompartments(affectedElements, typeof(ClassShape), "OperationsCompartment", repaintOnly);
            }
            
            if (e.ModelElement is Modeller::InterfaceHasOperation)
            {
                ICollection affectedElements =  GetModelInterfaceForInterfaceShapeOperationsCompartmentFromLastLink((Modeller::InterfaceHasOperation)e.ModelElement);
                UpdateCompartments(affectedElements, typeof(InterfaceShape), "OperationsCompartment", repaintOnly);
            }
        }

        /// <summary>
        /// Returns the ModelClass that contains the elements which need compartment updating
        /// </summary>
        internal static ICollection GetModelClassForClassShapeAttributesCompartmentFromLastLink(Modeller::ClassHasAttributes root)
        {
            Modeller::ModelClass parent = root.ModelClass;
            if(parent == null)
            {
                return new ModelElement[0];
            }

            return new ModelElement[]{parent};
        }
        /// <summary>
        /// Returns the ModelClass that contains the elements which need compartment updating
        /// </summary>
        internal static ICollection GetModelClassForClassShapeAttributesCompartment(Modeller::ModelAttribute root)
        {
            Modeller::ModelClass parent = root.ModelClass;
            if(parent == null)
            {
                return new ModelElement[0];
            }

            return new ModelElement[]{parent};
        }
        /// <summary>
        /// Returns the ModelClass that contains the elements which need compartment updating
        /// </summary>
        internal static ICollection GetModelClassForClassShapeOperationsCompartmentFromLastLink(Modeller::ClassHasOperations root)
        {
            Modeller::ModelClass parent = root.ModelClass;
            if(parent == null)
            {
                return new ModelElement[0];
            }

            return new ModelElement[]{parent};
        }
        /// <summary>
        /// Returns the ModelClass that contains the elements which need compartment updating
        /// </summary>
        internal static ICollection GetModelClassForClassShapeOperationsCompartment(Modeller::ClassOperation root)
        {
            Modeller::ModelClass parent = root.ModelClass;
            if(parent == null)
            {
                return new ModelElement[0];
            }

            return new ModelElement[]{parent};
        }
        /// <summary>
        /// Returns the ModelInterface that contains the elements which need compartment updating
        /// </summary>
        internal static ICollection GetModelInterfaceForInterfaceShapeOperationsCompartmentFromLastLink(Modeller::InterfaceHasOperation root)
        {
            Modeller::ModelInterface parent = root.Interface;
            if(parent == null)
            {
                return new ModelElement[0];
            }

            return new ModelElement[]{parent};
        }
        /// <summary>
        /// Returns the ModelInterface that contains the elements which need compartment updating
        /// </summary>
        internal static ICollection GetModelInterfaceForInterfaceShapeOperationsCompartment(Modeller::InterfaceOperation root)
        {
            Modeller::ModelInterface parent = root.Interface;
            if(parent == null)
            {
                return new ModelElement[0];
            }

            return new ModelElement[]{parent};
        }
       
        /// <summary>
        /// Refreshes every compartment shape of the given type that presents each element. Shapes
        /// of other types that present the same element are skipped. Only the compartment whose id
        /// equals compartmentName is reinitialized. The id must match the mapping name exactly, for
        /// example "AttributesCompartment".
        /// </summary>
        internal static void UpdateCompartments(IEnumerable elements, Type shapeType, string compartmentName, bool repaintOnly)
        {
            foreach (ModelElement element in elements)
            {
                LinkedElementCollection<PresentationElement> pels = PresentationViewsSubject.GetPresentation(element);
                foreach (PresentationElement pel in pels)
                {
                    CompartmentShape cs = (pel as CompartmentShape);
                    // IsAssignableFrom also accepts subclasses of shapeType, so derived shapes are
                    // refreshed too.
                    if (cs != null && shapeType.IsAssignableFrom(cs.GetType()))
                    {
                        if (repaintOnly)
                        {
                            cs.Invalidate();
                        }
                        else
                        {
                            foreach (CompartmentMapping cm in cs.GetCompartmentMappings())
                            {
                                if (cm.CompartmentId == compartmentName)
                                {
                                    cm.InitializeCompartmentShape(cs);
                                    // Only the first mapping with a matching id is reinitialized.
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Rule: DeleteClassAttributeCompartment
    /// </summary>
    [RuleOn(typeof(Modeller::InterfaceHasOperation), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
    [RuleOn(typeof(Modeller::ClassHasOperations), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
    [RuleOn(typeof(Modeller::ClassHasAttributes), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
    internal sealed class CompartmentItemDeleteRule : DeleteRule
    {
        /// <summary>
        /// ElementDeleted event handler for ClassHasAttributes.
        /// </summary>
        /// <param name="e"></param>
        public override void ElementDeleted(ElementDeletedEventArgs e)
        {
            ElementDeleted(e, false);
        }

        /// <summary>
        /// Unlike the add path, this does not check IsDeleted, because the link is always deleted
        /// here. The owner is still read from the deleted link's role player, and a null owner
        /// yields an empty collection.
        /// </summary>
        internal static void ElementDeleted(ElementDeletedEventArgs e, bool repaintOnly)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            if (e.ModelElement is Modeller::ClassHasAttributes)
            {
                ICollection affectedElements =  CompartmentItemAddRule.GetModelClassForClassShapeAttributesCompartmentFromLastLink((Modeller::ClassHasAttributes)e.ModelElement);
                CompartmentItemAddRule.UpdateCompartments(affectedElements, typeof(ClassShape), "AttributesCompartment", repaintOnly);
            }
            
            if (e.ModelElement is Modeller::ClassHasOperations)
            {
                ICollection affectedElements =  CompartmentItemAddRule.GetModelClassForClassShapeOperationsCompartmentFromLastLink((Modeller::ClassHasOperations)e.ModelElement);
                CompartmentItemAddRule.UpdateCompartments(affectedElements, typeof(ClassShape), "OperationsCompartment", repaintOnly);
            }
            
            if (e.ModelElement is Modeller::InterfaceHasOperation)
            {
                ICollection affectedElements =  CompartmentItemAddRule.GetModelInterfaceForInterfaceShapeOperationsCompartmentFromLastLink((Modeller::InterfaceHasOperation)e.ModelElement);
                CompartmentItemAddRule.UpdateCompartments(affectedElements, typeof(InterfaceShape), "OperationsCompartment", repaintOnly);
            }
        }
    }
    /// <summary>
    /// Rule: FormatClassAttributeCompartment
    /// </summary>
    [RuleOn(typeof(Modeller::ClassOperation), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
    [RuleOn(typeof(Modeller::ModelAttribute), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
    [RuleOn(typeof(Modeller::InterfaceOperation), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
    internal sealed class CompartmentItemChangeRule : ChangeRule
    {
        /// <summary>
        /// ElementPropertyChanged event handler for ModelAttribute.
        /// </summary>
        /// <param name="e"></param>
        public override void ElementPropertyChanged(ElementPropertyChangedEventArgs e)
        {
            ElementPropertyChanged(e, false);
        }

        internal static void ElementPropertyChanged(ElementPropertyChangedEventArgs e, bool repaintOnly)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            // Attributes refresh only when NameAndType changes, while operations refresh only when
            // Name changes. Changes to other properties leave the compartment text unchanged.
            if (e.ModelElement is Modeller::ModelAttribute && e.DomainProperty.Id == Modeller::ModelAttribute.NameAndTypeDomainPropertyId)
            {
                ICollection affectedElements =  CompartmentItemAddRule.GetModelClassForClassShapeAttributesCompartment((Modeller::ModelAttribute)e.ModelElement);
                CompartmentItemAddRule.UpdateCompartments(affectedElements, typeof(ClassShape), "AttributesCompartment", repaintOnly);
            }
            
            if (e.ModelElement is Modeller::ClassOperation && e.DomainProperty.Id == Modeller::NamedElement.NameDomainPropertyId)
            {
                ICollection affectedElements =  CompartmentItemAddRule.GetModelClassForClassShapeOperationsCompartment((Modeller::ClassOperation)e.ModelElement);
                CompartmentItemAddRule.UpdateCompartments(affectedElements, typeof(ClassShape), "OperationsCompartment", repaintOnly);
            }
            
            if (e.ModelElement is Modeller::InterfaceOperation && e.DomainProperty.Id == Modeller::NamedElement.NameDomainPropertyId)
            {
                ICollection affectedElements =  CompartmentItemAddRule.GetModelInterfaceForInterfaceShapeOperationsCompartment((Modeller::InterfaceOperation)e.ModelElement);
                CompartmentItemAddRule.UpdateCompartments(affectedElements, typeof(InterfaceShape), "OperationsCompartment", repaintOnly);
            }
        }
    }
    /// <summary>
    /// Rule: AddAttributeCompartmentWhenRolePlayerChanged
    /// </summary>
    [RuleOn(typeof(Modeller::ClassHasOperations), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
    [RuleOn(typeof(Modeller::ClassHasAttributes), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
    [RuleOn(typeof(Modeller::InterfaceHasOperation), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
    internal sealed class CompartmentItemRolePlayerChangeRule : RolePlayerChangeRule
    {
        /// <summary>
        /// RolePlayerChanged event handler for ClassHasAttributes.
        /// </summary>
        /// <param name="e"></param>
        public override void RolePlayerChanged(RolePlayerChangedEventArgs e)
        {
            RolePlayerChanged(e, false);
        }

        internal static void RolePlayerChanged(RolePlayerChangedEventArgs e, bool repaintOnly)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            // ImplementationClass is tested with IsAssignableFrom, so relationships derived from
            // ClassHasAttributes are handled the same way.
            if (typeof(Modeller::ClassHasAttributes).IsAssignableFrom(e.DomainRelationship.ImplementationClass))
            {
                // Add or remove an attribute compartment on a ClassShape only if add or remove happens on
                // the 'source' side of the relationship, else if this is the 'target' side, call to update the compartment
                // that now has one more attribute.
                if (e.DomainRole.IsSource)
                {
                    ICollection affectedElements =  CompartmentItemAddRule.GetModelClassForClassShapeAttributesCompartmentFromLastLink((Modeller::ClassHasAttributes)e.ElementLink);
                    CompartmentItemAddRule.UpdateCompartments(affectedElements, typeof(ClassShape), "AttributesCompartment", repaintOnly);
                }
                else
                {
                    // When the attribute end is replaced, the class that now owns the new
                    // attribute is refreshed, through the attribute's ModelClass.
                    ICollection affectedElements =  CompartmentItemAddRule.GetModelClassForClassShapeAttributesCompartment((Modeller::ModelAttribute)e.NewRolePlayer);
                    CompartmentItemAddRule.UpdateCompartments(affectedElements, typeof(ClassShape), "AttributesCompartment", repaintOnly);
                }
            }
            
            if (typeof(Modeller::ClassHasOperations).IsAssignableFrom(e.DomainRelationship.ImplementationClass))
            {
                // Add or remove an operations compartment on a ClassShape only if add or remove happens on
                // the 'source' side of the relationship, else if this is the 'target' side, call to update the compartment
                // that now has one more operations.
                if (e.DomainRole.IsSource)
                {
                    ICollection affectedElements =  CompartmentItemAddRule.GetModelClassForClassShapeOperationsCompartmentFromLastLink((Modeller::ClassHasOperations)e.ElementLink);
                    CompartmentItemAddRule.UpdateCompartments(affectedElements, typeof(ClassShape), "OperationsCompartment", repaintOnly);
                }
                else
                {
                    ICollection affectedElements =  CompartmentItemAddRule.GetModelClassForClassShapeOperationsCompartment((Modeller::ClassOperation)e.NewRolePlayer);
                    CompartmentItemAddRule.UpdateCompartments(affectedElements, typeof(ClassShape), "OperationsCompartment", repaintOnly);
                }
            }
            
            if (typeof(Modeller::InterfaceHasOperation).IsAssignableFrom(e.DomainRelationship.ImplementationClass))
            {
                // Add or remove an operations compartment on an InterfaceShape only if add or remove happens on
                // the 'source' side of the relationship, else if this is the 'target' side, call to update the compartment
                // that now has one more operations.
                if (e.DomainRole.IsSource)
                {
                    ICollection affectedElements =  CompartmentItemAddRule.GetModelInterfaceForInterfaceShapeOperationsCompartmentFromLastLink((Modeller::InterfaceHasOperation)e.ElementLink);
                    CompartmentItemAddRule.UpdateCompartments(affectedElements, typeof(InterfaceShape), "OperationsCompartment", repaintOnly);
                }
                else
                {
                    ICollection affectedElements =  CompartmentItemAddRule.GetModelInterfaceForInterfaceShapeOperationsCompartment((Modeller::InterfaceOperation)e.NewRolePlayer);
                    CompartmentItemAddRule.UpdateCompartments(affectedElements, typeof(InterfaceShape), "OperationsCompartment", repaintOnly);
                }
            }
        }
    }
    /// <summary>
    /// Rule: RefreshCompartmentDisplayOnRolePlayerPositionUpdate
    /// </summary>
    [RuleOn(typeof(Modeller::InterfaceHasOperation), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
    [RuleOn(typeof(Modeller::ClassHasAttributes), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
    [RuleOn(typeof(Modeller::ClassHasOperations), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)]
    internal sealed class CompartmentItemRolePlayerPositionChangeRule : RolePlayerPositionChangeRule
    {
        /// <summary>
        /// RolePlayerChanged event handler for ClassHasAttributes.
        /// </summary>
        /// <param name="e"></param>
        public override void RolePlayerPositionChanged(RolePlayerOrderChangedEventArgs e)
        {
            RolePlayerPositionChanged(e, false);
        }

        internal static void RolePlayerPositionChanged(RolePlayerOrderChangedEventArgs e, bool repaintOnly)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            // Refresh the attributes compartment on a ClassShape only if add or remove happens on
            // the 'target' side of the relationship, since source relationship removed attributes are covered
            // as part of attribute deletion rule. This is needed as only the removed attribute does not raise
            // any deletion event and hence is otherwise not handled.
            if (typeof(Modeller::ClassHasAttributes).IsAssignableFrom(e.DomainRelationship.ImplementationClass) && !e.CounterpartDomainRole.IsSource)
            {
                ICollection affectedElements =  CompartmentItemAddRule.GetModelClassForClassShapeAttributesCompartment((Modeller::ModelAttribute)e.CounterpartRolePlayer);
                CompartmentItemAddRule.UpdateCompartments(affectedElements, typeof(ClassShape), "AttributesCompartment", repaintOnly);
            }
            
            // Refresh the operations compartment on a ClassShape only if add or remove happens on
            // the 'target' side of the relationship, since source relationship removed opertions are covered
            // as part of operation deletion rule. This is needed as only the removed attribute does not raise
            // any deletion event and hence is otherwise not handled.
            if (typeof(Modeller::ClassHasOperations).IsAssignableFrom(e.DomainRelationship.ImplementationClass) && !e.CounterpartDomainRole.IsSource)
            {
                ICollection affectedElements =  CompartmentItemAddRule.GetModelClassForClassShapeOperationsCompartment((Modeller::ClassOperation)e.CounterpartRolePlayer);
                CompartmentItemAddRule.UpdateCompartments(affectedElements, typeof(ClassShape), "OperationsCompartment", repaintOnly);
            }
            
            // Refresh the operations compartment on an InterfaceShape only if add or remove happens on
            // the 'target' side of the relationship, since source relationship removed opertions are covered
            // as part of operation deletion rule. This is needed as only the removed attribute does not raise
            // any deletion event and hence is otherwise not handled.
            if (typeof(Modeller::InterfaceHasOperation).IsAssignableFrom(e.DomainRelationship.ImplementationClass) && !e.CounterpartDomainRole.IsSource)
            {
                ICollection affectedElements =  CompartmentItemAddRule.GetModelInterfaceForInterfaceShapeOperationsCompartment((Modeller::InterfaceOperation)e.CounterpartRolePlayer);
                CompartmentItemAddRule.UpdateCompartments(affectedElements, typeof(InterfaceShape), "OperationsCompartment", repaintOnly);
            }
        }
    }
    /// <summary>
    /// Rule: DecoratorPropertyChanged.
    /// </summary>
    [RuleOn(typeof(Modeller::Association), InitiallyDisabled = true)]
    [RuleOn(typeof(Modeller::MultipleAssociationRole), InitiallyDisabled = true)]
    internal sealed class DecoratorPropertyChanged : ChangeRule
    {
        /// <summary>
        /// Occurs when a property is changed.
        /// </summary>
        /// <param name="e">Provides data about the ElementPropertyChanged event.</param>
        public override void ElementPropertyChanged(ElementPropertyChangedEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            // Each branch maps one domain property to the decorator that shows it. A decorator
            // name that is not found yields null and that change is ignored. The else-if chain
            // means only one decorator is updated per change.
            if (e.DomainProperty.Id == Modeller::Association.SourceMultiplicityDomainPropertyId)
            { // Update the text of the SourceMultiplicity decorator.
                Decorator decorator = Modeller::AssociationConnectorBase.FindAssociationConnectorDecorator("SourceMultiplicity");
                if (decorator != null)
                {
                    // Host shapes are looked up for the Association domain class, so only
                    // association connectors presenting e.ModelElement are updated.
                    decorator.UpdateDecoratorHostShapes(e.ModelElement, Modeller::Association.DomainClassId);
                }
            }
            else if (e.DomainProperty.Id == Modeller::Association.TargetMultiplicityDomainPropertyId)
            { // Update the text of the TargetMultiplicity decorator.
                Decorator decorator = Modeller::AssociationConnectorBase.FindAssociationConnectorDecorator("TargetMultiplicity");
                if (decorator != null)
                {
                    decorator.UpdateDecoratorHostShapes(e.ModelElement, Modeller::Association.DomainClassId);
                }
            }
            else if (e.DomainProperty.Id == Modeller::Association.SourceRoleNameDomainPropertyId)
            { // Update the text of the SourceRoleName decorator.
                Decorator decorator = Modeller::AssociationConnectorBase.FindAssociationConnectorDecorator("SourceRoleName");
                if (decorator != null)
                {
                    decorator.UpdateDecoratorHostShapes(e.ModelElement, Modeller::Association.DomainClassId);
                }
            }
            else if (e.DomainProperty.Id == Modeller::Association.TargetRoleNameDomainPropertyId)
            { // Update the text of the TargetRoleName decorator.
                Decorator decorator = Modeller::AssociationConnectorBase.FindAssociationConnectorDecorator("TargetRoleName");
                if (decorator != null)
                {
                    decorator.UpdateDecoratorHostShapes(e.ModelElement, Modeller::Association.DomainClassId);
                }
            }
            else if (e.DomainProperty.Id == Modeller::MultipleAssociationRole.MultiplicityDomainPropertyId)
            {
                // Update the text of the TargetMultiplicity decorator.
                Decorator decorator = Modeller::MultipleAssociationRoleConnector.FindMultipleAssociationRoleConnectorDecorator("TargetMultiplicity");
                if (decorator != null)
                {
                    decorator.UpdateDecoratorHostShapes(e.ModelElement, Modeller::MultipleAssociationRole.DomainClassId);
                }
            }
            else if (e.DomainProperty.Id == Modeller::MultipleAssociationRole.RoleNameDomainPropertyId)
            {
                // Update the text of the TargetRoleName decorator.
                Decorator decorator = Modeller::MultipleAssociationRoleConnector.FindMultipleAssociationRoleConnectorDecorator("TargetRoleName");
                if (decorator != null)
                {
                    decorator.UpdateDecoratorHostShapes(e.ModelElement, Modeller::MultipleAssociationRole.DomainClassId);
                }
            }
        }
    }
}
