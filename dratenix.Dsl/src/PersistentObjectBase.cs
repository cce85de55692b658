using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Security.Permissions;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Validation;

using Resource = dratenix.Dsl.Validation.Resource;

namespace dratenix.Dsl
{
	#region PersistentObjectBase domain class

	/// <summary>
	/// MetaClass for PersistentObjectBase.
	/// </summary>
	[DescriptionResource("dratenix.Dsl.PersistentObjectBase.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[DisplayNameResource("dratenix.Dsl.PersistentObjectBase.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
	#region Attributes
	[CLSCompliant(true)]
	[DomainObjectId("c10b90be-d762-4db4-9f71-88364fd57743")]
	#endregion
	[ValidationState(global::Microsoft.VisualStudio.Modeling.Validation.ValidationState.Enabled)]
	public abstract class PersistentObjectBase : NamedElement
	{
		#region Constructor, domain class Id

		/// <summary>
		/// PersistentObjectBase domain class Id.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid(0xc10b90be, 0xd762, 0x4db4, 0x9f, 0x71, 0x88, 0x36, 0x4f, 0xd5, 0x77, 0x43);

		/// <summary>
		/// Initializes a new instance of <see cref="PersistentObjectBase"/>.
		/// </summary>
		/// <param name="partition">Partition where instance of <see cref="PersistentObjectBase"/> is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the instance is created.</param>
		protected PersistentObjectBase(Partition partition, params PropertyAssignment[] propertyAssignments)
			: 
				base(partition, propertyAssignments)
		{
		}
		#endregion
	
		#region Properties
		/// <summary>
		/// Gets the value of the MyComments ExternalReference.
		/// </summary>
		public virtual LinkedElementCollection<global::dratenix.Dsl.Comment>
		MyComments
		{
			[DebuggerStepThrough]
			get
			{
				// Each read builds a new live view over the links in the subject role, so adding
				// to or removing from it creates or deletes CommentsReferencePersistentObjectBases
				// links rather than changing a cached list.
				return new LinkedElementCollection<global::dratenix.Dsl.Comment>(this, global::dratenix.Dsl.CommentsReferencePersistentObjectBases.SubjectDomainRoleId);
			}
		}

		public virtual LinkedElementCollection<global::dratenix.Dsl.Property>
		Properties
		{
			[DebuggerStepThrough]
			get
			{
				// The collection is a live view over PersistentObjectBaseHasProperties links in
				// the store; it is rebuilt on every access and holds no state of its own.
				return new LinkedElementCollection<global::dratenix.Dsl.Property>(this, global::dratenix.Dsl.PersistentObjectBaseHasProperties.PersistentObjectBaseDomainRoleId);
			}
		}
		#endregion
#region Methods

		public virtual LinkedElementCollection<global::dratenix.Dsl.Method>
		Methods
		{
			[DebuggerStepThrough]
			get
			{
				// Methods are reached through PersistentObjectBaseHasMethods links; merging a
				// Method onto this element adds to this collection.
				return new LinkedElementCollection<global::dratenix.Dsl.Method>(this, global::dratenix.Dsl.PersistentObjectBaseHasMethods.PersistentObjectBaseDomainRoleId);
			}
		}
		#endregion
		#region Collections
		/// <summary>
		/// Provides strongly typed access to the Targets collection.
		/// </summary>
		/// <value>ReadOnlyLinkedElementCollection</value>
		public virtual ReadOnlyLinkedElementCollection<PersistentObjectBase> Targets
		{
			[DebuggerStepThrough]
			get
			{
				// This element plays the source role of PersistentRelation here, so the elements
				// returned are the targets. The view is read-only, so relations are never created
				// through it.
				return new ReadOnlyLinkedElementCollection<PersistentObjectBase>(this, PersistentRelation.SourceDomainRoleId);
			}
		}
		/// <summary>
		/// Provides strongly typed access to the Sources collection.
		/// </summary>
		/// <value>ReadOnlyLinkedElementCollection</value>
		public virtual ReadOnlyLinkedElementCollection<PersistentObjectBase> Sources
		{
			[DebuggerStepThrough]
			get
			{
				// The role is swapped relative to Targets: this element is the target, so the
				// linked elements are the sources.
				return new ReadOnlyLinkedElementCollection<PersistentObjectBase>(this, PersistentRelation.TargetDomainRoleId);
			}
		}
		/// <summary>
		/// LinkedElementCollection wrapper of the ContainedTargets collection.
		/// </summary>
		public virtual LinkedElementCollection<PersistentObject> ContainedTargets
		{
			[DebuggerStepThrough]
			get
			{
				// Only PersistentObject instances can be contained targets, although the source
				// role accepts any PersistentObjectBase.
				return new LinkedElementCollection<PersistentObject>(this, Containment.SourceDomainRoleId);
			}
		}
		#region AlwaysCustomCodeMergeSupport members

		/// <summary>
		/// Called in a merge, to determine if a particular sourceElement (optional, from which a prototype is derived) can be merged into this element
		/// </summary>
		/// <param name="rootElement">Optional: Root of the source element tree</param>
		/// <param name="elementGroupPrototype">(required) Collection of source elements</param>
		/// <returns>true if the other element group can be merged into this element</returns>
		protected override bool CanMerge(ProtoElementBase rootElement, ElementGroupPrototype elementGroupPrototype)
		{
			if (elementGroupPrototype == null)
			{
				throw new ArgumentNullException("elementGroupPrototype");
			}
			// With no root element, the decision falls to the base class; only a known root type
			// can be accepted here.
			if (rootElement != null)
			{
				DomainClassInfo rootElementClass = this.Partition.DomainDataDirectory.GetDomainClass(rootElement.DomainClassId);
				// IsDerivedFrom also accepts subclasses of Property, so a derived property type
				// can be dropped here without further changes.
				if (rootElementClass.IsDerivedFrom(global::dratenix.Dsl.Property.DomainClassId))
				{
					return true;
				}
				if (rootElementClass.IsDerivedFrom(global::dratenix.Dsl.Method.DomainClassId))
				{
					return true;
				}
			}

			// Anything other than a Property or Method root, or a null root, is decided by the
			// base class.
			return base.CanMerge(rootElement, elementGroupPrototype);
		}

		/// <summary>
		/// Used during a merge, which calls the various language's Merge[Config/Copy/Move].
		///  For a direct typed relationship, we create the relationship directly.
		///  For a handler-based relationship, we probably just want to add to a collection. 
		/// </summary>
		/// <param name="sourceElement">ModelElement source proto-element.
		///  ElementGroupPrototype.RootElement is always provided, to help you identify
		///  what type of source element you can expect.</param>
		/// <param name="elementGroup">ElementGroup containing the proto-elements being merged</param>
		protected override void MergeRelate(ModelElement sourceElement, ElementGroup elementGroup)
		{
			if (sourceElement == null)
			{
				throw new ArgumentNullException("sourceElement");
			}

			// Property is checked first and Method second; a source that is neither goes to the
			// base class unchanged.
			global::dratenix.Dsl.Property property = sourceElement as global::dratenix.Dsl.Property;
			if (property != null)
			{
				// Adding to the collection creates the PersistentObjectBaseHasProperties link that
				// makes this element the owner.
				this.Properties.Add(property);
			}
			else 
			{
				global::dratenix.Dsl.Method method = sourceElement as global::dratenix.Dsl.Method;
				if (method != null)
				{
					this.Methods.Add(method);
				}
				else 
				base.MergeRelate(sourceElement, elementGroup);
			}
		}
		
		/// <summary>
		/// Used to disconnect a ModelElement source that was left unresolved after a merge completes.
		///  The RootElement does not need to be managed here, this is about detaching the previously matched
		///  elements if needed.
		/// </summary>
		protected override void MergeDisconnect(ModelElement sourceElement)
		{
			if (sourceElement == null)
			{
				throw new ArgumentNullException("sourceElement");
			}

			global::dratenix.Dsl.Property property = sourceElement as global::dratenix.Dsl.Property;
			if (property != null)
			{
				// Every link between this element and the property is removed, so a duplicate link
				// is also detached.
				foreach (ElementLink link in global::dratenix.Dsl.PersistentObjectBaseHasProperties.GetLinks(this, property))
				{
					// Both role ids are given so that the link is deleted without the delete
					// spreading along either role to this element or to the property.
					link.Delete(global::dratenix.Dsl.PersistentObjectBaseHasProperties.PersistentObjectBaseDomainRoleId, global::dratenix.Dsl.PersistentObjectBaseHasProperties.PropertyDomainRoleId);
				}
			}
			else 
			{
				global::dratenix.Dsl.Method method = sourceElement as global::dratenix.Dsl.Method;
				if (method != null)
				{
					foreach (ElementLink link in global::dratenix.Dsl.PersistentObjectBaseHasMethods.GetLinks(this, method))
					{
						// The same rule applies to methods: both ends survive and only the link is
						// removed.
						link.Delete(global::dratenix.Dsl.PersistentObjectBaseHasMethods.PersistentObjectBaseDomainRoleId, global::dratenix.Dsl.PersistentObjectBaseHasMethods.MethodDomainRoleId);
					}
				}
				else 
				base.MergeDisconnect(sourceElement);
			}
		}
		#endregion
		#endregion
		#region CustomCode

		[ValidationMethod(ValidationCategories.Save | ValidationCategories.Open | ValidationCategories.Menu)]
		private void ValidateTypeNameNonEmpty(ValidationContext context)
		{
			// Trim runs before the emptiness check, so a name made only of whitespace is rejected
			// too. A null Name would throw on Trim before IsNullOrEmpty runs.
			if (String.IsNullOrEmpty(this.Name.Trim()))
			{
				context.LogError(Resource.EmptyTypeNameError, "ClassDiagramError 10", this);
			}

		}
		/// <summary>
		/// The Save check is declared on its own attribute, while Open and Menu share a second one;
		/// together they run in the same three categories as the other validators.
		/// </summary>
		[ValidationMethod(ValidationCategories.Save)]
		[ValidationMethod(ValidationCategories.Open | ValidationCategories.Menu)]
		private void ValidateAttributeUniqueName(ValidationContext context)
		{
			Dictionary<string, Property> uniqueName = new Dictionary<string, Property>();
			foreach (Property attribute in this.Properties)
			{
				Property existingAttribute;
				// The dictionary uses the default ordinal, case-sensitive comparison, so "Id" and
				// "id" count as different names. Each repeat after the first is reported. For
				// example, three properties named "Id" produce two errors.
				if (uniqueName.TryGetValue(attribute.Name, out existingAttribute))
				{
					string msg = String.Format(CultureInfo.CurrentUICulture,
						Resource.DuplicateAttributeError, this.Name, attribute.Name);
					context.LogError(msg, "ClassDiagramError 02", this, attribute);
				}
				else
				{
					// Only the first property with a given name is stored; later duplicates are
					// reported against it.
					uniqueName[attribute.Name] = attribute;
				}
			}
		}

		[ValidationMethod(ValidationCategories.Menu | ValidationCategories.Save | ValidationCategories.Open)]
		private void ValidateAttributeAndOperationHasUniqueName(ValidationContext context)
		{
			foreach (Method operation in this.Methods)
			{
				foreach (Property attribute in this.Properties)
				{
					// Every method is compared with every property, so a method that clashes with
					// two properties is reported twice. Comparing m methods with p properties
					// takes m*p checks.
					if (StringComparer.InvariantCulture.Compare(operation.Name, attribute.Name) == 0)
					{ 
						string msg = String.Format(CultureInfo.CurrentUICulture,
							Resource.OperationAndAttributeHaveSameNameError, this.Name, operation.Name);
						context.LogError(msg, "ClassDiagramError 03", this, operation);
					}
				}
			}
		}

		#endregion
	}
	#endregion

}
