using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Validation;

namespace dorbevo.Modelling.UseCases
{
    /// <summary>
    /// DomainClass UseCaseModel
    /// </summary>
    [ValidationState(ValidationState.Enabled)]
    [Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("dorbevo.Modelling.UseCases.UseCaseModel.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
    [Microsoft.VisualStudio.Modeling.Design.DescriptionResource("dorbevo.Modelling.UseCases.UseCaseModel.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
    [DomainObjectId("fed2bef1-8e6f-4e20-bc2c-48a5f8491fcd")]
    [global::System.CLSCompliant(true)]
    public class UseCaseModel : NamedElement
    {
        /// <summary>
        /// UseCaseModel domain class Id.
        /// </summary>
        public static readonly Guid DomainClassId = new Guid(0xfed2bef1, 0x8e6f, 0x4e20, 0xbc, 0x2c, 0x48, 0xa5, 0xf8, 0x49, 0x1f, 0xcd);

        /// <summary>
        /// Method to validate that no monikers used to uniquely identify elements in the store are in conflict.
        /// </summary>
        /// <param name="context">Validation context</param>
        [ValidationMethod(ValidationCategories.Open | ValidationCategories.Load)]
        private void ValidateMonikerAmbiguity(ValidationContext context)
        {
            // Defer validation when deserializing, since deleting ambiguous unreferenced elements
            // than otherwise fail deserialization is valid.
            if (Store.TransactionActive && Store.TransactionManager.CurrentTransaction.TopLevelTransaction.IsSerializing)
            {
                // A serialization transaction is still resolving references, so conflicts found
                // now may vanish once it ends; the check runs again on Open or Load when no
                // serializing transaction is active.
                return;
            }

            // Define a moniker resolver for each implicit moniker defined in this domain model.
            IDictionary<Guid, IMonikerResolver> resolverMap = UseCasesSerializationHelper.Instance.GetMonikerResolvers(Store);

            // Every element in the store is visited, not just those reachable from this model, so
            // a conflict with an element owned elsewhere is reported too.
            foreach (ModelElement element in Store.ElementDirectory.AllElements)
            {
                // Resolvers are keyed by the domain model that defines the element's class, so
                // each element is checked only against monikers of its own domain model.
                Guid domainModelId = element.GetDomainClass().DomainModel.Id;
                IMonikerResolver resolver = null;
                if (resolverMap.TryGetValue(domainModelId, out resolver) &&
                    resolver != null)
                {
                    // Only simple resolvers can register elements one by one; other resolver kinds
                    // are skipped and their elements go unchecked here.
                    SimpleMonikerResolver simpleResolver = resolver as SimpleMonikerResolver;
                    if (simpleResolver != null)
                    {
                        try
                        {
                            // Registering the element adds its moniker to the resolver's table; a
                            // second element with the same moniker makes this throw instead of
                            // being added.
                            simpleResolver.ProcessAddedElement(element);
                        }
                        catch (AmbiguousMonikerException e)
                        {
                            // One error is logged per clash and the loop goes on, so a model with
                            // three elements sharing a moniker yields two errors, each naming the
                            // new element and the one already registered.
                            context.LogError(
                                string.Format(CultureInfo.CurrentCulture, UseCasesDomainModel.SingletonResourceManager.GetString("AmbiguousMoniker"), e.Moniker, SerializationUtilities.GetElementName(element), SerializationUtilities.GetElementName(e.Element)),
                                "AmbiguousMoniker",
                                this,
                                e.Element);
                        }
                    }
                }
            }

            // dispose the resolvers.
            foreach (IMonikerResolver resolver in resolverMap.Values)
            {
                // The resolvers hold tables filled during this pass; disposing them afterwards
                // keeps later validation runs from seeing stale entries.
                SimpleMonikerResolver simpleResolver = resolver as SimpleMonikerResolver;
                if (simpleResolver != null)
                {
                    simpleResolver.Dispose();
                }
            }

            // Clearing the map drops the references to the disposed resolvers so none of them is
            // used again.
            resolverMap.Clear();
        }

        /// <summary>
        /// DomainClass UseCaseModel.UseCaseModel constructor.
        /// </summary>
        /// <param name="store">Store in which element is being created.</param>
        /// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
        public UseCaseModel(Microsoft.VisualStudio.Modeling.Store store, params Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
            : this((store != null ? store.DefaultPartition : null), propertyAssignments) { }
        /// <summary>
        /// DomainClass UseCaseModel.UseCaseModel constructor.
        /// </summary>
        /// <param name="partition">Partition into which element is being created.</param>
        /// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
        public UseCaseModel(Microsoft.VisualStudio.Modeling.Partition partition, params Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
            : base(partition, propertyAssignments)
        {
        }

        /// <summary>
        /// Gets a list of the use case elements of this model.
        /// </summary>
        public virtual LinkedElementCollection<UseCaseElement> UseCaseElements
        {
            [global::System.Diagnostics.DebuggerStepThrough]
            get
            {
                return new LinkedElementCollection<UseCaseElement>(this, ModelHasElements.UseCaseModelDomainRoleId);
            }
        }

        /// <summary>
        /// Gets a list of the comments of this model.
        /// </summary>
        public virtual LinkedElementCollection<Comment> Comments
        {
            [global::System.Diagnostics.DebuggerStepThrough]
            get
            {
                return new LinkedElementCollection<Comment>(this, ModelHasComments.UseCaseModelDomainRoleId);
            }
        }

        #region Base method overrides
        /// <summary>
        /// Gets whether the merge directive allows merging to proceed.
        /// </summary>
        /// <param name="rootElement">ProtoElementBase representing the element to be created</param>
        /// <param name="elementGroupPrototype">ElementGroupPrototype containing relationships the root element is the target for</param>
        protected override bool CanMerge(ProtoElementBase rootElement, ElementGroupPrototype elementGroupPrototype)
        {
            if (elementGroupPrototype == null)
            {
                throw new System.ArgumentNullException("elementGroupPrototype");
            }

            if (rootElement != null)
            {
                Microsoft.VisualStudio.Modeling.DomainClassInfo domainClass = Partition.DomainDataDirectory.GetDomainClass(rootElement.DomainClassId);
                // IsDerivedFrom covers subclasses, so both use cases and actors are accepted
                // through their common base.
                if (domainClass.IsDerivedFrom(UseCaseElement.DomainClassId))
                {
                    return true;
                }

                if (domainClass.IsDerivedFrom(Comment.DomainClassId))
                {
                    return true;
                }

            }
            // Anything other than an element or a comment falls back to the base decision, which
            // normally refuses the merge.
            return base.CanMerge(rootElement, elementGroupPrototype);
        }

        /// <summary>
        /// Merges the source element into the target element. Called when relationship merge directives do not explicitly
        /// provide a  relationship for the sourceElement.
        /// </summary>
        /// <param name="sourceElement">Element to relate to this element.</param>
        /// <param name="elementGroup">ElementGroup containing ProtoElements and ElementGroupPrototypes for relating to each other.</param>
        protected override void MergeRelate(ModelElement sourceElement, ElementGroup elementGroup)
        {
            if (sourceElement == null)
            {
                throw new ArgumentNullException("sourceElement");
            }

            // The element test must come first and return, so an element is never also passed to
            // the base merge.
            UseCaseElement useCaseElementInstance = sourceElement as UseCaseElement;
            if (useCaseElementInstance != null)
            {
                UseCaseElements.Add(useCaseElementInstance);
                return;
            }

            Comment commentInstance = sourceElement as Comment;
            if (commentInstance != null)
            {
                Comments.Add(commentInstance);
                return;
            }

            base.MergeRelate(sourceElement, elementGroup);
        }

        /// <summary>
        /// Remove the relationship with the specified target. Called when relationship merge directives do not explicitly
        /// provide a relationship for the sourceElement and the merge is a move merge or replace merge.
        /// </summary>
        /// <param name="sourceElement">ModelElement that contains relationships for disconnecting.</param>
        protected override void MergeDisconnect(ModelElement sourceElement)
        {
            if (sourceElement == null)
            {
                throw new ArgumentNullException("sourceElement");
            }

            UseCaseElement useCaseElementInstance = sourceElement as UseCaseElement;
            if (useCaseElementInstance != null)
            {
                // Every link between this model and the element is deleted, so duplicate
                // embeddings are removed as well.
                foreach (ElementLink link in ModelHasElements.GetLinks(this, useCaseElementInstance))
                {
                    // Both role ids are passed so the delete does not propagate to the role
                    // players; the element itself survives to be merged elsewhere.
                    link.Delete(ModelHasElements.UseCaseModelDomainRoleId, ModelHasElements.UseCaseElementDomainRoleId);
                }

                return;
            }

            Comment commentInstance = sourceElement as Comment;
            if (commentInstance != null)
            {
                foreach (ElementLink link in ModelHasComments.GetLinks(this, commentInstance))
                {
                    link.Delete(ModelHasComments.UseCaseModelDomainRoleId, ModelHasComments.CommentDomainRoleId);
                }

                return;
            }

            base.MergeDisconnect(sourceElement);
        }
        #endregion
        /// <summary>
        /// Exception to be thrown when a cycle has been detected.
        /// This simplifies code and allows us to print nice messages.
        /// </summary>
        private class UseCaseValidationException : Exception
        {
            /// <summary>
            /// The element at which the revisit was found; it lies on the cycle and is the one
            /// shown to the user.
            /// </summary>
            private UseCaseElement problem;

            public UseCaseElement Problem { get { return problem; } }

            /// <summary>Fault element constructor</summary>
            /// <param name="fault">Fault element</param>

            public UseCaseValidationException(UseCaseElement fault)
            {


                problem = fault;

            }


        }

        /// <summary>
        /// Delegate for getting the next set of nodes
        /// </summary>
        /// <typeparam name="NodeType">The type of the nodes that are being worked on</typeparam>
        /// <param name="previous">The node with which to find the next nodes</param>
        /// <returns>The list of nodes to proceed from</returns>
        private delegate List<NodeType> Next<NodeType>(NodeType previous);

        /// <summary>
        /// Validator that reports cycles of extend links
        /// </summary>
        /// <param name="context">Current validation context</param>
        [ValidationMethod(ValidationCategories.Open | ValidationCategories.Save | ValidationCategories.Menu)]
        private void ValidateNoExtendLoops(ValidationContext context)
        {
            // Extend loops are looked for among use cases only; actors are skipped as roots
            // because the cast in ValidateNoLoops yields null for them.
            ValidateNoLoops<UseCase>(context,
                "Extends",
                ExtendedNext);
        }

        /// <summary>
        /// Validator that reports cycles of include links
        /// </summary>
        /// <param name="context">Current validation context</param>
        [ValidationMethod(ValidationCategories.Open | ValidationCategories.Save | ValidationCategories.Menu)]
        private void ValidateNoIncludeLoops(ValidationContext context)
        {
            ValidateNoLoops<UseCase>(context,
                "Includes",
                IncludedNext);
        }

        /// <summary>
        /// Validator that reports cycles of generalization links
        /// </summary>
        /// <param name="context">Current validation context</param>
        [ValidationMethod(ValidationCategories.Open | ValidationCategories.Save | ValidationCategories.Menu)]
        private void ValidateNoGeneralizationLoops(ValidationContext context)
        {
            // Generalization runs over all elements, so a loop among actors is reported as well as
            // one among use cases.
            ValidateNoLoops<UseCaseElement>(context,
                "Generalization",
                SuperTypeNext);
        }

        /// <summary>
        /// The link collection is copied into a list so the delegate signature is met and later
        /// link changes do not affect the walk.
        /// </summary>
        private List<UseCaseElement> SuperTypeNext(UseCaseElement previous)
        {
            List<UseCaseElement> result = new List<UseCaseElement>();
            foreach (UseCaseElement element in previous.SuperTypes)
            {
                result.Add(element);
            }
            return result;
        }

        private List<UseCase> IncludedNext(UseCase previous)
        {
            List<UseCase> result = new List<UseCase>();
            foreach (UseCase element in previous.Included)
            {
                result.Add(element);
            }
            return result;
        }

        private List<UseCase> ExtendedNext(UseCase previous)
        {
            List<UseCase> result = new List<UseCase>();
            foreach (UseCase element in previous.Extended)
            {
                result.Add(element);
            }
            return result;
        }

        /// <summary>
        /// Locate cycles in a graph, starting from any node, by examining
        /// all paths. Used to examine when cycles aren't ok.
        /// </summary>
        /// <param name="context">Validation context to be updated with any problems</param>
        /// <param name="relationName">Name of the link to expose the cycles on</param>
        /// <param name="GetNext">Function to get the collection of next elements</param>
        private void ValidateNoLoops<NodeType>(ValidationContext context, string relationName, Next<NodeType> GetNext) where NodeType : UseCaseElement
        {
            // Shared across all roots so that a node fully explored from one root is not walked
            // again from another; each node is expanded at most once per run.
            Dictionary<NodeType, string> doneNodes = new Dictionary<NodeType, string>();

            foreach (UseCaseElement element in UseCaseElements)
            {
                // A cycle aborts only the walk from this root; the catch logs it and the loop
                // carries on with the next element.
                try // There are multiple roots, in principle.
                {
                    NodeType root = element as NodeType;
                    // Elements already reached from an earlier root are skipped; a cycle in that
                    // region was already reported by the earlier walk.
                    if (root != null && !doneNodes.ContainsKey(root))
                    {
                        ValidationHelperNoLoops(root, new Stack<NodeType>(), doneNodes, GetNext);
                    }
                }
                catch (UseCaseValidationException userError)
                {
                    UseCaseElement toReport = userError.Problem;

                    // The message names the relation and the element, for example "Includes" and
                    // "Login" when Login lies on an include loop.
                    string formatted = String.Format(CultureInfo.CurrentCulture, dorbevo.Modelling.UseCases.Validation.ValidationStrings.ValidationNoLoop,
                        relationName,
                        toReport.Name);
                    context.LogError(
                        formatted,
                        "ValidateUseCaseNoLoop",
                        toReport);
                }
            }
        }

        /// <summary>
        /// This method is recursive. It starts at a node and examines all
        /// other nodes on which the current node depends. Any node that
        /// can be reached in this way must not be revisited, or the function can
        /// fall into an infinite loop. This is handled by the "doneNodes" dictionary.
        /// </summary>
        /// <param name="toCheck">A node of a graph that needs to be checked</param>
        /// <param name="currentPath">The current path from the root to the node (actually recorded backwards)</param>
        /// <param name="doneNodes">The other nodes that have already been checked</param>
        /// <param name="GetNext">Function to get the collection of next elements</param>
        private void ValidationHelperNoLoops<NodeType>(NodeType toCheck, Stack<NodeType> currentPath, Dictionary<NodeType, string> doneNodes, Next<NodeType> GetNext) where NodeType : UseCaseElement
        {
            // If the path contains the current node, there is a loop
            // A Dictionary with a string value is used to get a fast lookup,
            // because the code is strictly performance limited.
            if (currentPath.Contains(toCheck))
            {
                // The node is on the current path, so following links from it led back to it; for
                // A includes B includes A, walking from A throws at the second A.
                throw new UseCaseValidationException(toCheck);
            }

            // A node finished on another branch is not walked again; a cycle through it would
            // already have been found then, since the path it shares is a prefix.
            if (!doneNodes.ContainsKey(toCheck))
            {
                // Prevent reentry
                doneNodes[toCheck] = "";
                // Pushed before visiting the successors and popped after, so the stack always
                // holds exactly the chain from the root to this node.
                currentPath.Push(toCheck);

                foreach (NodeType element in GetNext(toCheck))
                {
                    ValidationHelperNoLoops(element, currentPath, doneNodes, GetNext);
                }

                // Not reached when a successor throws; the stack is then abandoned, and each root
                // gets a fresh stack.
                currentPath.Pop();
            }
        }
    }
}
