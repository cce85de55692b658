/*
 * Defines the root element of the class model. It owns comments, any number of persistent objects
 * and one persistent root object through three relationships. It decides how element groups merge
 * into it and runs the model-wide validation rules. Merging goes through CanMerge, which accepts
 * or refuses a group, then MergeRelate, which links the created element according to its type;
 * MergeDisconnect removes those links again. The validation methods are picked up by the modeling
 * framework through their ValidationMethod attributes, and each run builds its own working
 * dictionaries and lists. The static helpers doValidateRelationNamesUnique and
 * doValidateRelEndNamesUnique fill a name map that the caller passes in, so the caller decides
 * whether names must be unique across the whole model or only within one class.
 */
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Validation;

namespace dratenix.Dsl
{
	/// <summary>
	/// PersistentObjectModel domain class.
	/// </summary>
	/// <remarks>
	/// The persistent object model is the root element of the modeled structure. 
	/// A model references exactly one persistent root object and 
	/// any number of persistent objects. These have to belong to this model 
	/// (can not be used in other models) and are subject of validation.
	/// </remarks>
	[DisplayNameResource("dratenix.Dsl.PersistentObjectModel.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dratenix.Dsl.PersistentObjectModel.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectId("d6ebfe4c-76d2-42ac-bee6-2d0b0caf36a1")]
	[global::Microsoft.VisualStudio.Modeling.Validation.ValidationState(global::Microsoft.VisualStudio.Modeling.Validation.ValidationState.Enabled)]
	public class PersistentObjectModel : NamedElement
	{
		#region Constructor

		/// <summary>
		/// PersistentObjectModel domain class constructor.
		/// </summary>
		/// <param name="store">Store where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public PersistentObjectModel(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store == null) ? null : store.DefaultPartition, propertyAssignments)
		{
		}

		/// <summary>
		/// PersistentObjectModel domain class constructor.
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public PersistentObjectModel(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion
		#region Static Methods

		/// <summary>
		/// Domain class Id for PersistentObjectModel.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0xd6ebfe4c, 0x76d2, 0x42ac, 0xbe, 0xe6, 0x2d, 0x0b, 0x0c, 0xaf, 0x36, 0xa1);

		#endregion
		#region Navigation properties

		/// <summary>
		/// List of PersistentObjectModelHasComments link instances using an instance of this element as the PersistentObjectModel.
		/// </summary>
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<Comment> Comments
		{
			// Each read builds a fresh LinkedElementCollection over the
			// PersistentObjectModelHasComments links in which this model plays the
			// PersistentObjectModel role. The collection shows the store as it is at the time of
			// reading and keeps no copy of its own, so adding to it or removing from it changes
			// the links themselves.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<Comment>(this, global::dratenix.Dsl.PersistentObjectModelHasComments.PersistentObjectModelDomainRoleId);
			}
		}

		/// <summary>
		/// List of PersistentObjectModelHasPersistentObjects link instances using an instance of this element as the PersistentObjectModel.
		/// </summary>
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<PersistentObject> PersistentObjects
		{
			// Uses the same live-view pattern as Comments, over
			// PersistentObjectModelHasPersistentObjects. MergeRelate adds merged persistent
			// objects through this collection, and the validation methods iterate it as the list
			// of model classes.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return new  global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<PersistentObject>(this, global::dratenix.Dsl.PersistentObjectModelHasPersistentObjects.PersistentObjectModelDomainRoleId);
			}
		}

		/// <summary>
		/// Target of the link.
		/// </summary>
		public virtual global::dratenix.Dsl.PersistentRootObject PersistentRootObject
		{
			// Reads the single element linked through the root-object relationship. The as-cast
			// yields null when no such element is linked, and CanMerge and the validation methods
			// treat null as a model without a root object.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(this, global::dratenix.Dsl.PersistentObjectModelHasPersistentRootObject.PersistentObjectModelDomainRoleId) as global::dratenix.Dsl.PersistentRootObject; 
			}
			// Setting the property links the given root object through SetLinkedElement, and
			// MergeRelate uses it when a PersistentRootObject is merged in.
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(this, global::dratenix.Dsl.PersistentObjectModelHasPersistentRootObject.PersistentObjectModelDomainRoleId, value);
			}
		}
		#endregion
		#region Merge

		/// <summary>
		/// Decides whether a given element group can merge into another given model element with respect to domain model structure.
		/// </summary>
		/// <param name="rootElement">Given model element that is the relationship source.</param>
		/// <param name="elementGroupPrototype">Given element group.</param>
		/// <returns>true if the merge is allowed.</returns>
		protected override bool CanMerge(global::Microsoft.VisualStudio.Modeling.ProtoElementBase rootElement, global::Microsoft.VisualStudio.Modeling.ElementGroupPrototype elementGroupPrototype)
		{
			// Only the element group is required. A null rootElement skips every type check and
			// leaves the decision to the base class.
			if (elementGroupPrototype == null)
			{
				throw new global::System.ArgumentNullException("elementGroupPrototype");
			}
			
			if (rootElement != null)
			{
				// The prototype carries only a domain class id, so the id is resolved to its
				// DomainClassInfo in this partition's directory before inheritance is tested. The
				// three tests run in order, and the first one that matches decides the result.
				global::Microsoft.VisualStudio.Modeling.DomainClassInfo rootElementClass = this.Partition.DomainDataDirectory.GetDomainClass(rootElement.DomainClassId);
				
				// Merge PersistentObject into PersistentObjectModel
				
				if (rootElementClass.IsDerivedFrom(global::dratenix.Dsl.PersistentObject.DomainClassId))
				{
					// The model takes any number of persistent objects, so no further condition
					// applies.
					return true;
				}
	
				// Merge PersistentRootObject into PersistentObjectModel
				
				if (rootElementClass.IsDerivedFrom(global::dratenix.Dsl.PersistentRootObject.DomainClassId))
				{
					// Only proceed if the model does not already have an instance of what we merge.
					if (this.PersistentRootObject != null)
					{
						// A second root object is refused while one is already linked, which keeps
						// the model at a single root. The same merge is accepted once no root is
						// linked.
						return false;
					}
					return true;
				}
				
				// Merge Comment into PersistentObjectModel
				
				if (rootElementClass.IsDerivedFrom(global::dratenix.Dsl.Comment.DomainClassId))
				{
					// Comments are unlimited, like persistent objects.
					return true;
				}
			}
			// Any other class is left to the base implementation.
			return base.CanMerge(rootElement, elementGroupPrototype);
		}

		/// <summary>
		/// Relate merged source element to target element according to model element relationship directives.
		/// </summary>
		/// <param name="sourceElement">Merged source element.</param>
		/// <param name="elementGroup">Element Group.</param>
		protected override void MergeRelate(global::Microsoft.VisualStudio.Modeling.ModelElement sourceElement, global::Microsoft.VisualStudio.Modeling.ElementGroup elementGroup)
		{
			// Checks the runtime type of the created element: first PersistentObject, then
			// PersistentRootObject, then Comment. The first match creates the link and returns, so
			// an element that matches more than one of these types is linked only by the first.
			if (sourceElement == null)
			{
				throw new global::System.ArgumentNullException("sourceElement");
			}
			
			global::dratenix.Dsl.PersistentObject persistentObject = sourceElement as global::dratenix.Dsl.PersistentObject;
			if (persistentObject != null)
			{
				// Adding to the live collection creates the
				// PersistentObjectModelHasPersistentObjects link between this model and the
				// element.
				this.PersistentObjects.Add(persistentObject);
				return;
			}
			
			global::dratenix.Dsl.PersistentRootObject persistentRootObject = sourceElement as global::dratenix.Dsl.PersistentRootObject;
			if (persistentRootObject != null)
			{
				// The root object is assigned through the property rather than added to a
				// collection, because the model holds only one. CanMerge has already refused the
				// merge if one was present.
				this.PersistentRootObject = persistentRootObject;
				return;
			}
			
			global::dratenix.Dsl.Comment comment = sourceElement as global::dratenix.Dsl.Comment;
			if (comment != null)
			{
				this.Comments.Add(comment);
				return;
			}
			// Elements of any other type fall through to the base class.
			base.MergeRelate(sourceElement, elementGroup);
		}

		/// <summary>
		/// Disconnect merged source element according to model element relationship directives.
		/// </summary>
		/// <param name="sourceElement">Merged source element.</param>
		protected override void MergeDisconnect(global::Microsoft.VisualStudio.Modeling.ModelElement sourceElement)
		{
			// Undoes MergeRelate for the same three types, in the same order. It deletes only the
			// links between this model and the given element.
			if (sourceElement == null)
			{
				throw new global::System.ArgumentNullException("sourceElement");
			}
			// Handle PersistentObject
			
			global::dratenix.Dsl.PersistentObject persistentObject = sourceElement as global::dratenix.Dsl.PersistentObject;
			if (persistentObject != null)
			{
				// PersistentObjectModel.PersistentObjects : PersistentObject (0..*)
				foreach (global::Microsoft.VisualStudio.Modeling.ElementLink link in global::dratenix.Dsl.PersistentObjectModelHasPersistentObjects.GetLinks(this, persistentObject))
				{
					// Both role ids are passed to Delete so that the deletion does not propagate
					// to either end; only the link goes away, and the model and the persistent
					// object remain.
					link.Delete(new global::System.Guid[] { global::dratenix.Dsl.PersistentObjectModelHasPersistentObjects.PersistentObjectModelDomainRoleId, global::dratenix.Dsl.PersistentObjectModelHasPersistentObjects.PersistentObjectDomainRoleId});
				}
				return;
			}
			// Handle PersistentRootObject
			
			global::dratenix.Dsl.PersistentRootObject persistentRootObject = sourceElement as global::dratenix.Dsl.PersistentRootObject;
			if (persistentRootObject != null)
			{
				// PersistentObjectModel.PersistentRootObject : PersistentRootObject (1)
				foreach (global::Microsoft.VisualStudio.Modeling.ElementLink link in global::dratenix.Dsl.PersistentObjectModelHasPersistentRootObject.GetLinks(this, persistentRootObject))
				{
					// Removes the root-object link the same way, so the model is left without a
					// root until another one is merged in.
					link.Delete(new global::System.Guid[] { global::dratenix.Dsl.PersistentObjectModelHasPersistentRootObject.PersistentObjectModelDomainRoleId, global::dratenix.Dsl.PersistentObjectModelHasPersistentRootObject.PersistentRootObjectDomainRoleId});
				}
				return;
			}
			// Handle Comment
			
			global::dratenix.Dsl.Comment comment = sourceElement as global::dratenix.Dsl.Comment;
			if (comment != null)
			{
				// PersistentObjectModel.Comments : Comment (0..*)
				foreach (global::Microsoft.VisualStudio.Modeling.ElementLink link in global::dratenix.Dsl.PersistentObjectModelHasComments.GetLinks(this, comment))
				{
					// Comment links are removed in the same manner as persistent-object links.
					link.Delete(new global::System.Guid[] { global::dratenix.Dsl.PersistentObjectModelHasComments.PersistentObjectModelDomainRoleId, global::dratenix.Dsl.PersistentObjectModelHasComments.CommentDomainRoleId});
				}
				return;
			}
			base.MergeDisconnect(sourceElement);
		}

		#endregion
		#region Validation methods

		/// <summary>
		/// Checks that no generalization loops exists.
		/// </summary>
		/// <param name="context">Validation context.</param>
		[ValidationMethod(ValidationCategories.Menu | ValidationCategories.Save | ValidationCategories.Open )]
		private void ValidateNoGeneralizationLoops(global::Microsoft.VisualStudio.Modeling.Validation.ValidationContext context)
		{
			// doneNodes holds the classes whose whole superclass chain has been walked without
			// finding a loop. Only its keys are used; the empty-string values mean nothing. It is
			// shared by all starting classes, so each chain is walked at most once per run.
			System.Collections.Generic.Dictionary<global::dratenix.Dsl.PersistentObject, string> doneNodes = new System.Collections.Generic.Dictionary<global::dratenix.Dsl.PersistentObject, string>();
			// The helper reports a loop by throwing. The first loop found therefore ends the whole
			// walk, and at most one loop is logged per run.
			try
			{
				// Each class starts a walk unless an earlier walk has already cleared it.
				foreach (global::dratenix.Dsl.PersistentObject eachType in this.PersistentObjects)
				{
					if (eachType == null) continue;
					
					// Check the element only once no matter if it is abstract or not.
					// Examine all the generals.
					if (doneNodes.ContainsKey(eachType) == false)
					{
						// Check if the element has loops.            
						ValidationHelperNoGeneralizationLoops(eachType, new System.Collections.Generic.Stack<global::dratenix.Dsl.PersistentObject>(), doneNodes);
					}
				}
			}
			catch (ValidationLoopException ex)
			{
				// Problem is the class found a second time on the current path, which is where the
				// chain closes. Its name and the word Generalization fill the ValidationNoLoop
				// message.
				global::dratenix.Dsl.NamedElement problemElement = ex.Problem;
				string message = string.Format(System.Globalization.CultureInfo.CurrentCulture, global::dratenix.Dsl.Validation.Resource.ValidationNoLoop, "Generalization", problemElement.Name);
				
				// Show error for node that has been visited twice.                
				context.LogError(message, "ValidateModelClassGeneralizationLoop", problemElement);
			}
		}

		/// <summary>
		/// Verifies if there are no generalization/inheritance loops.
		/// </summary>
		/// <param name="toCheck">The model element to check.</param>
		/// <param name="currentPath">All stops in the path.</param>
		/// <param name="doneNodes">Nodes we've encountered before and cleared.</param>
		private void ValidationHelperNoGeneralizationLoops(global::dratenix.Dsl.PersistentObject toCheck, System.Collections.Generic.Stack<global::dratenix.Dsl.PersistentObject> currentPath, System.Collections.Generic.Dictionary<global::dratenix.Dsl.PersistentObject, string> doneNodes)
		{
			// Have we seen this node before?
			if (currentPath.Contains(toCheck) == true)
			{
				// A class that is already on the current path means the superclass chain has come
				// back to it. Example: A's superclass is B and B's superclass is A. Checking A
				// pushes A; recursing into B pushes B; recursing into A then finds A on the path
				// and throws with A.
				throw new ValidationLoopException(toCheck);
			}
			
			// Classes that are already cleared are skipped, so a chain shared by many subclasses
			// is walked only once.
			if (doneNodes.ContainsKey(toCheck) == false)
			{
				currentPath.Push(toCheck);
			
				// Examine the superclass. 
				if (toCheck.Superclass != null)
				{
					// Recursively call the method on the superclass.
					ValidationHelperNoGeneralizationLoops(toCheck.Superclass, currentPath, doneNodes);
				}
			
				// The class is popped and marked done only after its whole chain has returned
				// without throwing. After a throw the stack is left unpopped, which has no effect
				// because the caller abandons the walk.
				currentPath.Pop();
				doneNodes[toCheck] = "";
			}
		}

		/// <summary>
		/// Check to monikers for ambiguity
		/// </summary>
		/// <param name="context">Validation context.</param>
		[ValidationMethod(ValidationCategories.Open | ValidationCategories.Load)]
		private void ValidateMonikerAmbiguity(global::Microsoft.VisualStudio.Modeling.Validation.ValidationContext context)
		{
			// TransactionActive is tested first because CurrentTransaction is only read when a
			// transaction is active.
			if (Store.TransactionActive && Store.TransactionManager.CurrentTransaction.TopLevelTransaction.IsSerializing)
			{
				// When saving the model, don't check for ambiguous monikers
				return;
			}
	
			// Custom validation to check for ambiguous monikers
			// Need to walk through all the moniker resolvers to determine if they're ambiguous
			
			System.Collections.Generic.IDictionary<System.Guid, Microsoft.VisualStudio.Modeling.IMonikerResolver> resolvers = dratenixSerializationHelper.Instance.GetMonikerResolvers(Store);
			
			// Every element in the store is offered to the resolver registered for its domain
			// model id. Elements whose model has no resolver, or whose resolver is not a
			// SimpleMonikerResolver, are skipped.
			foreach (global::Microsoft.VisualStudio.Modeling.ModelElement element in Store.ElementDirectory.AllElements)
			{
				// Determine the namespace of the element we're trying to validate, then check we have a resolver for it
				System.Guid ns = element.GetDomainClass().DomainModel.Id;
				
				global::Microsoft.VisualStudio.Modeling.IMonikerResolver resolver = null;
				if (resolvers.TryGetValue(ns, out resolver) && resolver != null)
				{
					global::Microsoft.VisualStudio.Modeling.SimpleMonikerResolver simpleResolver = resolver as global::Microsoft.VisualStudio.Modeling.SimpleMonikerResolver;
					if (simpleResolver != null)
					{
						try
						{
							// Registering each element's moniker in turn is how a clash is found.
							// The clash shows up as an AmbiguousMonikerException, which carries
							// the moniker and the other element that holds it.
							simpleResolver.ProcessAddedElement(element);
						}
						catch (global::Microsoft.VisualStudio.Modeling.AmbiguousMonikerException ambiguousMonikerException)
						{
							// The error names the moniker and both elements and is attached to
							// this model and to the other element. The walk then continues, so
							// every clash in the store is logged.
							context.LogError(string.Format(System.Globalization.CultureInfo.CurrentCulture, global::dratenix.Dsl.dratenixDomainModel.SingletonResourceManager.GetString("AmbiguousMoniker"), 
								ambiguousMonikerException.Moniker, global::Microsoft.VisualStudio.Modeling.SerializationUtilities.GetElementName(element),
								global::Microsoft.VisualStudio.Modeling.SerializationUtilities.GetElementName(ambiguousMonikerException.Element)),
								"AmbiguousMoniker", this, ambiguousMonikerException.Element);
						}
					}
				}
			}
			
			// This step runs after the walk, not inside it, because the walk needs every earlier
			// moniker to stay registered in order to detect a clash.
			foreach (Microsoft.VisualStudio.Modeling.IMonikerResolver resolver in resolvers.Values)
			{
				// Cleanup: remove the monikers after the walk
				global::Microsoft.VisualStudio.Modeling.SimpleMonikerResolver simpleResolver = resolver as global::Microsoft.VisualStudio.Modeling.SimpleMonikerResolver;
				if (simpleResolver != null)
				{
					simpleResolver.Dispose();
				}
			}
			// Clearing the dictionary after disposal leaves no disposed resolver in the collection
			// that GetMonikerResolvers returned.
			resolvers.Clear();
		}

		/// <summary>
		/// Validates the multiplicity of the PersistentObjectModelHasPersistentRootObject relationship.
		/// </summary>
		/// <param name="context">Validation context.</param>
		[ValidationMethod(ValidationCategories.Menu | ValidationCategories.Save | ValidationCategories.Open)]
		private void ValidatePersistentObjectModelMultiplicity(global::Microsoft.VisualStudio.Modeling.Validation.ValidationContext context)
		{		
			// Only the lower bound is checked here: a model with no linked root object gets one
			// error, with code DSL0001.
			if (this.PersistentRootObject == null)
			{
				context.LogViolation(global::Microsoft.VisualStudio.Modeling.Validation.ViolationType.Error,
					string.Format(System.Globalization.CultureInfo.CurrentCulture, global::dratenix.Dsl.dratenixDomainModel.SingletonResourceManager.GetString("MinimumMultiplicityMissingLink"), "PersistentObjectModel", this.Name, "PersistentRootObject"),
					"DSL0001", this);
			}
		}
		/// <summary>
		/// All types (firstlevel & child) must be reachable from the root object.
		/// </summary>
		/// <param name="theObject">a class</param>
		/// <param name="theVisitedObjects">Returns the set of reachable classes.</param>
		private void EnumerateContainedChilds(global::dratenix.Dsl.PersistentObjectBase theObject, System.Collections.Generic.List<global::dratenix.Dsl.PersistentObjectBase> theVisitedObjects)
		{
			// Walks depth-first from theObject along ContainedTargets and, for persistent objects,
			// down to their subclasses. The Contains check before each recursion stops cycles, so
			// each class is expanded once. Example: root R contains A, and A has subclass B; the
			// list then holds R, A and B, while a superclass of A is not added.
			theVisitedObjects.Add(theObject);
			foreach (global::dratenix.Dsl.PersistentObjectBase eachTarget in theObject.ContainedTargets)
			{
				if(!theVisitedObjects.Contains(eachTarget))
				{
					theVisitedObjects.Add(eachTarget);
					EnumerateContainedChilds(eachTarget, theVisitedObjects);
				}
			}
			
			// Subclasses of a reached class are treated as reached too, so a class needs no
			// containment of its own when one of its superclasses is contained.
			if(theObject is global::dratenix.Dsl.PersistentObject)
			{
				foreach (global::dratenix.Dsl.PersistentObject eachSubClass in global::dratenix.Dsl.Generalization.GetSubclasses(theObject as global::dratenix.Dsl.PersistentObject))
				{
					if(!theVisitedObjects.Contains(eachSubClass))
					{
						theVisitedObjects.Add(eachSubClass);
						EnumerateContainedChilds(eachSubClass, theVisitedObjects);
					}
				}
			}
		}

		/// <summary>
		/// Adds theObject's direct superclass if it has one and the list does not hold it yet. A
		/// null theObject, which results when the caller's type is not a PersistentObject, adds
		/// nothing. Each call adds at most one entry.
		/// </summary>
		private static void EnumerateDirectSuperClasses( global::dratenix.Dsl.PersistentObject theObject, System.Collections.Generic.List<global::dratenix.Dsl.PersistentObjectBase> theVisitedObjects)
		{
			if (theObject != null)
			{
				global::dratenix.Dsl.PersistentObject superClass = global::dratenix.Dsl.Generalization.GetSuperclass(theObject);
				if(!theVisitedObjects.Contains(superClass) && superClass != null && !theVisitedObjects.Contains(superClass))
				{
					theVisitedObjects.Add(superClass);
				}
			}
		}

		/// <summary>
		/// Adds the names of all relations that touch theType, outgoing ones first and then
		/// incoming ones, to inoutMaps. It logs DupllicateRelationNameError when a name is already
		/// held by a different relation. A relation met again from its other end maps to itself and
		/// is not reported. Example: relation owns, from A to B, is stored while A is checked and
		/// is found again, as the same object, while B is checked. With a null context the map is
		/// still filled, but nothing is logged.
		/// </summary>
		public static void doValidateRelationNamesUnique(global::Microsoft.VisualStudio.Modeling.Validation.ValidationContext context,global::dratenix.Dsl.PersistentObjectBase theType, System.Collections.Generic.Dictionary<string,global::dratenix.Dsl.PersistentRelation> inoutMaps)
		{
			global::dratenix.Dsl.PersistentRelation refRelation = null;

			// Enumerate 'contained' relationships such as Aggregation (includes compositiona) or containment).
			foreach (global::dratenix.Dsl.PersistentRelation eachRelation in global::dratenix.Dsl.PersistentRelation.GetLinksToTargets(theType))
			{
				// TryGetValue sets refRelation to the first relation stored under this name.
				if (inoutMaps.TryGetValue(eachRelation.Name,out refRelation))
				{
					if (refRelation != eachRelation)
					{
						string errorMessage;
						errorMessage = string.Format(System.Globalization.CultureInfo.CurrentUICulture, global::dratenix.Dsl.Validation.Resource.DupllicateRelationNameError, eachRelation.Name);
						if (context != null)
						{
							context.LogError(errorMessage, "ClassDiagramError 01", eachRelation); 
						}
					}
				}
				else
				{
					// The first relation to use a name keeps it. A later, different relation with
					// the same name is reported against itself, not against the first one.
					inoutMaps[eachRelation.Name] = eachRelation;
				}
			}

			// Enumerate 'containing' relationship e.g. for target containment and assocation, inverse containment.
			foreach (global::dratenix.Dsl.PersistentRelation eachRelation in global::dratenix.Dsl.PersistentRelation.GetLinksToSources(theType))
			{
				if (inoutMaps.TryGetValue(eachRelation.Name,out refRelation))
				{
					if (refRelation != eachRelation)
					{
						string errorMessage;
						errorMessage = string.Format(System.Globalization.CultureInfo.CurrentUICulture, global::dratenix.Dsl.Validation.Resource.DupllicateRelationNameError, eachRelation.Name);
						if (context != null)
						{
							context.LogError(errorMessage, "ClassDiagramError 01", eachRelation);
						}
					}
				}
				else
				{
					inoutMaps[eachRelation.Name] = eachRelation;
				}
			}
		}

		[ValidationMethod(ValidationCategories.Menu | ValidationCategories.Save | ValidationCategories.Open)]
		private void ValidateRelationNamesUnique(global::Microsoft.VisualStudio.Modeling.Validation.ValidationContext context)
		{
			// A single map is shared by every class and by the root object, so relation names must
			// be unique across the whole model, not only within one class.
			System.Collections.Generic.Dictionary<string,global::dratenix.Dsl.PersistentRelation> eachRelationMap = new System.Collections.Generic.Dictionary<string,global::dratenix.Dsl.PersistentRelation>();
			foreach (global::dratenix.Dsl.PersistentObject eachType in this.PersistentObjects)
			{
				doValidateRelationNamesUnique(context,eachType,eachRelationMap);
			}

			// The root object is checked last, against all names collected from the classes.
			if (this.PersistentRootObject != null)
			{
				doValidateRelationNamesUnique(context,this.PersistentRootObject,eachRelationMap);
			}			
		}

		[ValidationMethod(ValidationCategories.Menu | ValidationCategories.Save | ValidationCategories.Open)]
		public void ValidateRelationEndNamesUnique(global::Microsoft.VisualStudio.Modeling.Validation.ValidationContext context)
		{		
			// Unlike the relation-name check, each class gets a fresh map. Property and role-end
			// names therefore only have to be unique within one class together with the names it
			// inherits.
			foreach (global::dratenix.Dsl.PersistentObject eachType in this.PersistentObjects)
			{
				System.Collections.Generic.Dictionary<string,global::dratenix.Dsl.PersistentRelation> eachRelMap = new System.Collections.Generic.Dictionary<string,global::dratenix.Dsl.PersistentRelation>();
				doValidateRelEndNamesUnique(context,eachType,eachRelMap);
			}

			if (this.PersistentRootObject != null)
			{
				System.Collections.Generic.Dictionary<string,global::dratenix.Dsl.PersistentRelation> eachRelMap = new System.Collections.Generic.Dictionary<string,global::dratenix.Dsl.PersistentRelation>();
				doValidateRelEndNamesUnique(context,this.PersistentRootObject,eachRelMap);
			}
		}

		/// <summary>
		/// Fills inoutMaps with the names visible in eachType, in three steps. First, by recursion
		/// and with a null context, it adds the names from eachType's superclass chain, so they are
		/// registered without being reported. Then it adds eachType's own property names, and
		/// finally the role names of its relations. A name met twice is reported against eachType.
		/// Example: Base has property Code, and Derived, whose superclass is Base, has an outgoing
		/// relation whose TargetRoleName is Code; checking Derived stores Code from Base and then
		/// logs DuplicateRoleEndNameError for Derived.
		/// </summary>
		public static void doValidateRelEndNamesUnique(global::Microsoft.VisualStudio.Modeling.Validation.ValidationContext context,global::dratenix.Dsl.PersistentObjectBase eachType, System.Collections.Generic.Dictionary<string,global::dratenix.Dsl.PersistentRelation> inoutMaps, System.Collections.Generic.HashSet<global::dratenix.Dsl.PersistentObjectBase> seen = null)
		{
			// seen is created once by the top-level call and passed down the recursion, so it
			// covers the whole superclass chain of one starting class.
			seen = seen ?? new System.Collections.Generic.HashSet<global::dratenix.Dsl.PersistentObjectBase>();
			if (!seen.Add(eachType)) return; // a class met again on its superclass chain closes a generalization loop, which ValidateNoGeneralizationLoops reports
			System.Collections.Generic.List<global::dratenix.Dsl.PersistentObjectBase> directSuperclasses
					= new System.Collections.Generic.List<global::dratenix.Dsl.PersistentObjectBase>();
			EnumerateDirectSuperClasses(eachType as global::dratenix.Dsl.PersistentObject,directSuperclasses);

			// Only PersistentObject instances have a superclass chain to walk.
			if (eachType is global::dratenix.Dsl.PersistentObject)
			{ 
				foreach (global::dratenix.Dsl.PersistentObject superclass in directSuperclasses)
				{
					// A class listed as its own superclass is not walked again; longer loops stop
					// at the seen set.
					if (superclass != eachType)
					{
						// With a null context the superclass only contributes its names; nothing
						// is logged for it in this call.
						doValidateRelEndNamesUnique(null,superclass,inoutMaps,seen);
					}
				}
			}

			// On a hit, refRelations receives the stored value. Properties are stored as null, so
			// null here means the clash is with a property name.
			global::dratenix.Dsl.PersistentRelation refRelations = null;

			// Enumerate all attributes of type property.
			foreach (global::dratenix.Dsl.Property eachAttribProperty in eachType.Properties)
			{
				// A property name that is already present is an error, whether it is inherited or
				// comes from an earlier property of this class. Duplicate property names within
				// one class are caught here as well.
				if (inoutMaps.TryGetValue(eachAttribProperty.Name,out refRelations))
				{
					string errorMessage = string.Format(System.Globalization.CultureInfo.CurrentUICulture, global::dratenix.Dsl.Validation.Resource.DuplicateRoleEndNameError, eachAttribProperty.Name, eachType.Name);
					if (context != null)
					{
						context.LogError(errorMessage, "ClassDiagramError 01", eachType); 
					}
				}
				else
				{
					inoutMaps[eachAttribProperty.Name] = null; // We are only putting the names based on the role-ends.
				}
			}

			// Enumerate 'containing' relationship e.g. for target containment and assocation, inverse containment.
			foreach (global::dratenix.Dsl.PersistentRelation eachRelation in global::dratenix.Dsl.PersistentRelation.GetLinksToSources(eachType))
			{
				// For links on which eachType is the target, the name checked is the link's
				// SourceRoleName.
				if (inoutMaps.TryGetValue(eachRelation.SourceRoleName,out refRelations))
				{
					string errorMessage = string.Format(System.Globalization.CultureInfo.CurrentUICulture, global::dratenix.Dsl.Validation.Resource.DuplicateRoleEndNameError, eachRelation.SourceRoleName, eachType.Name);
					// When the earlier holder of the name is a relation, the error is attached to
					// that relation and to eachType. When it is a property, the error is attached
					// to eachType only.
					if (refRelations != null)
					{
						if (context != null)
						{
							context.LogError(errorMessage, "ClassDiagramError 01", refRelations, eachType); 
						}
					}
					else if (context != null)
					{
						context.LogError(errorMessage, "ClassDiagramError 01", eachType); 
					}
				}
				else
				{
					inoutMaps[eachRelation.SourceRoleName] = eachRelation; // We are only putting the names based on the role-ends.
				}
			}

			// Enumerate 'contained' relationships such as Aggregation (includes composition) or containment).
			foreach (global::dratenix.Dsl.PersistentRelation eachRelation in global::dratenix.Dsl.PersistentRelation.GetLinksToTargets(eachType))
			{
				// For links on which eachType is the source, the name checked is the link's
				// TargetRoleName, with the same reporting as above.
				if (inoutMaps.TryGetValue(eachRelation.TargetRoleName,out refRelations))
				{
					string errorMessage = string.Format(System.Globalization.CultureInfo.CurrentUICulture, global::dratenix.Dsl.Validation.Resource.DuplicateRoleEndNameError, eachRelation.TargetRoleName, eachType.Name);
					if (refRelations != null)
					{
						if (context != null)
						{
							context.LogError(errorMessage, "ClassDiagramError 01", refRelations, eachType); 
						}
					}
					else if (context != null)
					{
						context.LogError(errorMessage, "ClassDiagramError 01", eachType); 
					}
				}
				else
				{
					inoutMaps[eachRelation.TargetRoleName] = eachRelation; // We are only putting the names based on the role-ends.
				}
			}
		}

		[ValidationMethod(ValidationCategories.Menu | ValidationCategories.Save | ValidationCategories.Open)]
		private void ValidateContainmentsMultiplicity(global::Microsoft.VisualStudio.Modeling.Validation.ValidationContext context)
		{
			// Every Containment that touches a class, on either end, must not have ZeroMany as its
			// source multiplicity. A containment between two checked classes is examined from both
			// ends.
			foreach (global::dratenix.Dsl.PersistentObjectBase eachType in this.PersistentObjects)
			{
				foreach (global::dratenix.Dsl.PersistentRelation relations in global::dratenix.Dsl.PersistentRelation.GetLinksToTargets(eachType))
				{
					if (relations is global::dratenix.Dsl.Containment && relations.SourceMultiplicity == global::dratenix.Dsl.Multiplicity.ZeroMany)
					{
						string errorMessage = string.Format(System.Globalization.CultureInfo.CurrentUICulture, "The containment relationship '{0}' must have source mulitplicity of 'One'", relations.Name);
						context.LogError(errorMessage, "ClassDiagramError 01", relations);
					}
				}
				
				foreach (global::dratenix.Dsl.PersistentRelation relations in global::dratenix.Dsl.PersistentRelation.GetLinksToSources(eachType))
				{
					if (relations is global::dratenix.Dsl.Containment && relations.SourceMultiplicity == global::dratenix.Dsl.Multiplicity.ZeroMany)
					{
						string errorMessage = string.Format(System.Globalization.CultureInfo.CurrentUICulture, "The containment relationship '{0}' must have source mulitplicity of 'One'", relations.Name);
						context.LogError(errorMessage, "ClassDiagramError 01", relations);
					}
				}
			}
			
			// The root object, when present, gets the same check in both directions.
			if (this.PersistentRootObject != null)
			{
				foreach (global::dratenix.Dsl.PersistentRelation relations in global::dratenix.Dsl.PersistentRelation.GetLinksToTargets(this.PersistentRootObject))
				{
					if (relations is global::dratenix.Dsl.Containment && relations.SourceMultiplicity == global::dratenix.Dsl.Multiplicity.ZeroMany)
					{
						string errorMessage = string.Format(System.Globalization.CultureInfo.CurrentUICulture, "The containment relationship '{0}' must have source mulitplicity of 'One'", relations.Name);
						context.LogError(errorMessage, "ClassDiagramError 01", relations);
					}
				}
				
				foreach (global::dratenix.Dsl.PersistentRelation relations in global::dratenix.Dsl.PersistentRelation.GetLinksToSources(this.PersistentRootObject))
				{
					if (relations is global::dratenix.Dsl.Containment && relations.SourceMultiplicity == global::dratenix.Dsl.Multiplicity.ZeroMany)
					{
						string errorMessage = string.Format(System.Globalization.CultureInfo.CurrentUICulture, "The containment relationship '{0}' must have source mulitplicity of 'One'", relations.Name);
						context.LogError(errorMessage, "ClassDiagramError 01", relations);
					}
				}
			}
		}

		[ValidationMethod(ValidationCategories.Menu | ValidationCategories.Save | ValidationCategories.Open)]
		private void ValidateUniquePropertyNamesAndOnlyOneObjectName(global::Microsoft.VisualStudio.Modeling.Validation.ValidationContext context)
		{
			// Runs the ObjectName checks for each class and for the root object. Uniqueness of
			// property names within a class is checked by the role-end validation, which records
			// property names in its map.
			foreach (global::dratenix.Dsl.PersistentObjectBase eachType in this.PersistentObjects)
			{
				doValidateUniquePropertyNamesAndOnlyOneObjectName(context, eachType);
			}
			
			if (this.PersistentRootObject != null)
			{
				doValidateUniquePropertyNamesAndOnlyOneObjectName(context, this.PersistentRootObject);
			}
		}

		private void doValidateUniquePropertyNamesAndOnlyOneObjectName(global::Microsoft.VisualStudio.Modeling.Validation.ValidationContext context, PersistentObjectBase theObject)
		{
			// onlyOne turns true at the first ObjectName property, and every further one logs an
			// error. Example: three ObjectName properties in one class give two errors.
			bool onlyOne = false;
			foreach (Property eachProp in theObject.Properties)
			{
				if (eachProp.ObjectName)
				{
					if (!onlyOne)
					{
						onlyOne = true;
					}
					else
					{
						string errorMessage = string.Format(System.Globalization.CultureInfo.CurrentUICulture, "More than one property tagged as 'Objectname' in class '{0}'.", theObject.Name);
						context.LogError(errorMessage, "ClassDiagramError 01", theObject);	
					}

					// The type check runs for every ObjectName property, including the extra ones,
					// so a single property can produce both errors.
					if (eachProp.Type != global::dratenix.Dsl.SupportedType.String)
					{
						string errorMessage = string.Format(System.Globalization.CultureInfo.CurrentUICulture, "The property '{0}' in class '{1}' is tagged as 'Objectname' but is not of type string.", eachProp.Name, theObject.Name);
						context.LogError(errorMessage, "ClassDiagramError 01", theObject, eachProp);	
					}
				}
			}
		}

		[ValidationMethod(ValidationCategories.Menu | ValidationCategories.Save | ValidationCategories.Open)]
		private void ValidateEachTypeIsReachableFromRootObject(global::Microsoft.VisualStudio.Modeling.Validation.ValidationContext context)
		{
			// Without a root object nothing is reachable. One model-level error therefore replaces
			// the per-class reports, and the walk is skipped.
			if (this.PersistentRootObject == null)
			{
				string errorMessage = string.Format(System.Globalization.CultureInfo.CurrentUICulture, "There is no PersitentRootObject defined in the model. Please drag a PersistentRootObject Shape from the toolbox and attach other classses via containment relationships to it.");
				context.LogError(errorMessage, "ClassDiagramError 01");
				return;
			}

			System.Collections.Generic.List<global::dratenix.Dsl.PersistentObjectBase> reachableClasses = new System.Collections.Generic.List<global::dratenix.Dsl.PersistentObjectBase>();
			// reachableClasses starts at the root object and grows along containments and
			// subclasses.
			EnumerateContainedChilds(this.PersistentRootObject,reachableClasses);

			foreach (global::dratenix.Dsl.PersistentObjectBase eachType in this.PersistentObjects)
			{
				// Each class in PersistentObjects that the walk did not reach gets its own error.
				if (!reachableClasses.Contains(eachType))
				{
					string errorMessage = string.Format(System.Globalization.CultureInfo.CurrentUICulture, "The class '{0}' is not reachable via containment relationships via the PersitentRootObject.", eachType.Name);
					context.LogError(errorMessage, "ClassDiagramError 01", eachType);	
				}
			}
		}

		[ValidationMethod(ValidationCategories.Menu | ValidationCategories.Save | ValidationCategories.Open)]
		private void ValidateTypeUniqueName(global::Microsoft.VisualStudio.Modeling.Validation.ValidationContext context)
		{
			// Maps each name to the first type that used it.
			System.Collections.Generic.Dictionary<string, global::dratenix.Dsl.PersistentObjectBase> names = new System.Collections.Generic.Dictionary<string, global::dratenix.Dsl.PersistentObjectBase>();
			if (this.PersistentRootObject != null)
			{
				// The root object is seeded first, so a class that shares the root's name is
				// reported, with the root as the first element of the error.
				names[this.PersistentRootObject.Name] = this.PersistentRootObject;
			}
			
			foreach (global::dratenix.Dsl.PersistentObjectBase eachType in this.PersistentObjects)
			{
				global::dratenix.Dsl.PersistentObjectBase refType = null;
				// Example: classes Order, Item and Order. The second Order finds the first one in
				// the map, and the error names both; the first Order remains the map entry.
				if (names.TryGetValue(eachType.Name,out refType))
				{
					string errorMessage = string.Format(System.Globalization.CultureInfo.CurrentUICulture, global::dratenix.Dsl.Validation.Resource.DuplicateTypeError, eachType.Name);
					context.LogError(errorMessage, "ClassDiagramError 01", refType, eachType);
				} 
				else
				{
					names[eachType.Name] = eachType;
				}
			}
		}
		#endregion
	}
}
