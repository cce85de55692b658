/*
 * Defines the domain classes of a use-case model held in a Visual Studio modelling store: an
 * abstract commented element, an abstract use-case element derived from it, and the concrete
 * UseCase and Actor types. Each string property keeps its value in a private field that the getter
 * reads directly. Each setter goes through a singleton handler, which compares the old and new
 * text and, only on a real change, raises the before and after notifications around the field
 * write. Relationship properties hold no state of their own: each read builds a collection or a
 * single lookup over links in the store, keyed by the role this element plays.
 */
#pragma warning disable 1591

namespace dorbevo.Modelling.UseCases
{
	using global::System;
	using global::System.Collections;
	using global::System.ComponentModel;
	using global::System.Diagnostics;
	using global::Microsoft.VisualStudio.Modeling;
	using global::Microsoft.VisualStudio.Modeling.Design;

	/// <summary>
	/// The CommentedElement element type.
	/// </summary>
	[DisplayNameResource("dorbevo.Modelling.UseCases.CommentedElement.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.UseCases.CommentedElement.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	[CLSCompliant(true)]
	[DomainObjectId("5c332183-9053-4d2c-8e5b-c3c68b9037f7")]
	#pragma warning disable 659, 661
	public abstract class CommentedElement : NamedElement
	#pragma warning restore 659, 661
	{
		#region Constructor, domain class Id

		/// <summary>
		/// CommentedElement domain class Id.
		/// </summary>
		public static readonly new Guid DomainClassId = new Guid(0x5c332183, 0x9053, 0x4d2c, 0x8e, 0x5b, 0xc3, 0xc6, 0x8b, 0x90, 0x37, 0xf7);

		/// <summary>
		/// CommentedElement domain class constructor.
		/// </summary>
		protected CommentedElement(Partition partition, PropertyAssignment[] propertyAssignments)
			: 
				base(partition, propertyAssignments)
		{
		}

		#endregion
		#region Comments manually implemented property

		/// <summary>
		/// Returns LinkedElementCollection of Comment across CommentSubjects.SubjectDomainRoleId relationship.
		/// </summary>
		public virtual LinkedElementCollection<Comment> Comments
		{
			// The debugger steps over this getter, so stepping into Comments lands in the
			// collection code instead.
			[DebuggerStepThrough]
			get
			{
				// A new collection object is built on every read. It views the CommentSubjects
				// links in which this element is the subject, so it yields the comments at the
				// other end of those links.
				return new LinkedElementCollection<Comment>(this, CommentSubjects.SubjectDomainRoleId);
			}
		}
		#endregion
	}


	/// <summary>
	/// The UseCaseElement element type.
	/// </summary>
	[DescriptionResource("dorbevo.Modelling.UseCases.UseCaseElement.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	[DisplayNameResource("dorbevo.Modelling.UseCases.UseCaseElement.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	[CLSCompliant(true)]
	[DomainObjectId("c22dcef1-9226-4db1-b3d0-25c79a63b021")]
	#pragma warning disable 659, 661
	public abstract class UseCaseElement : CommentedElement
	#pragma warning restore 659, 661
	{
		#region Constructor, domain class Id
		/// <summary>
		/// UseCaseElement domain class Id.
		/// </summary>
		public static readonly new Guid DomainClassId = new Guid(0xc22dcef1, 0x9226, 0x4db1, 0xb3, 0xd0, 0x25, 0xc7, 0x9a, 0x63, 0xb0, 0x21);

		/// <summary>
		/// UseCaseElement domain class constructor.
		/// </summary>
		protected UseCaseElement(Partition partition, PropertyAssignment[] propertyAssignments)
			: 
				base(partition, propertyAssignments)
		{
		}
		#endregion
		#region Kind domain property code

		/// <summary>
		/// UseCaseElement domain property Id for Kind.
		/// </summary>
		public static readonly Guid KindDomainPropertyId = new Guid(0xabd30156, 0xe262, 0x4693, 0xbd, 0xcb, 0x6b, 0x1b, 0x33, 0x33, 0x42, 0x7c);
		/// <summary>
		/// UseCaseElement Kind domain property storage.
		/// </summary>
		private string kindPropertyStorage = "MyType";

		/// <summary>
		/// UseCaseElement domain property 'Kind'.
		/// </summary>
		[DefaultValue("MyType")]
		[DomainObjectId("abd30156-e262-4693-bdcb-6b1b3333427c")]
		[DisplayNameResource("dorbevo.Modelling.UseCases.UseCaseElement/Kind.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dorbevo.Modelling.UseCases.UseCaseElement/Kind.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
		public string Kind
		{
			[DebuggerStepThrough]
			get
			{
				// Reads the field directly and raises no events. Until a value is set it returns
				// "MyType", which matches the DefaultValue attribute, so change both together.
				return kindPropertyStorage;
			}
			[DebuggerStepThrough]
			set
			{
				// Every write goes through the shared handler so the store is told of the change;
				// assigning the field here would skip those notifications.
				UseCaseElement.KindPropertyHandler.Instance.SetValue(this, value);
			}
		}
		/// <summary>
		/// Binds the Kind property id to get and set logic on the private field. One instance
		/// serves every UseCaseElement, because the value lives on the element passed in.
		/// </summary>
		internal sealed class KindPropertyHandler : DomainPropertyValueHandler<UseCaseElement, string>
		{
			private KindPropertyHandler() { }
			/// <summary>
			/// The private constructor and this static field keep a single handler instance.
			/// </summary>
			public static readonly UseCaseElement.KindPropertyHandler Instance = new UseCaseElement.KindPropertyHandler();

			/// <summary>
			/// Reports which domain property this handler serves, matching it to
			/// KindDomainPropertyId.
			/// </summary>
			public sealed override Guid DomainPropertyId
			{
				[DebuggerStepThrough]
				get { return UseCaseElement.KindDomainPropertyId; }
			}

			public sealed override string GetValue(UseCaseElement element)
			{
				// The handler is shared and holds no element of its own, so a null element cannot
				// be resolved and is rejected.
				if (element == null)
				{
					throw new ArgumentNullException("element");
				}
				return element.kindPropertyStorage;
			}

			public sealed override void SetValue(UseCaseElement element, string newValue)
			{
				if (element == null)
				{
					throw new ArgumentNullException("element");
				}
				// The old value is captured before the write so both notifications receive the
				// value being replaced.
				string oldValue = GetValue(element);
				// String inequality compares text, not references. Setting "MyType" while the
				// field already holds "MyType" does nothing and raises no events, while null and
				// the empty string count as different values.
				if (newValue != oldValue)
				{
					// The changing notification runs before the field is written, so anything
					// reacting to it still sees the old value on the element.
					ValueChanging(element, oldValue, newValue);
					element.kindPropertyStorage = newValue;
					// The changed notification is raised only after the field holds the new value,
					// so readers then see the new text.
					ValueChanged(element, oldValue, newValue);
				}
			}
		}
		#endregion
		#region UseCaseModel manually implemented property

		/// <summary>
		/// UseCaseElement UseCaseModel Property.
		/// </summary>
		public virtual UseCaseModel UseCaseModel
		{
			[DebuggerStepThrough]
			get
			{
				// Looks up the single UseCaseModel linked through ModelHasElements, where this
				// element plays the UseCaseElement role. The as cast yields null when no such link
				// exists or the element at the other end is not a UseCaseModel.
				return DomainRoleInfo.GetLinkedElement(this, ModelHasElements.UseCaseElementDomainRoleId) as UseCaseModel;
			}
			[DebuggerStepThrough]
			set
			{
				// The link is managed by the store rather than by a field on this class, so the
				// model reference is read back through the same role in the getter.
				DomainRoleInfo.SetLinkedElement(this, ModelHasElements.UseCaseElementDomainRoleId, value);
			}
		}

		#endregion
		#region SuperTypes manually implemented property

		/// <summary>
		/// Returns LinkedElementCollection of UseCaseElement across Generalization.SubtypeDomainRoleId relationship.
		/// </summary>
		public virtual LinkedElementCollection<UseCaseElement> SuperTypes
		{
			[DebuggerStepThrough]
			get
			{
				// Passing the subtype role makes this element the subtype end of each
				// Generalization link, so the collection holds its supertypes. For example, for a
				// link with A as subtype and B as supertype, A.SuperTypes contains B.
				return new LinkedElementCollection<UseCaseElement>(this, Generalization.SubtypeDomainRoleId);
			}
		}
		#endregion
		#region Subtypes manually implemented property

		/// <summary>
		/// Returns LinkedElementCollection of UseCaseElement across Generalization.SuperTypeDomainRoleId relationship.
		/// </summary>
		public virtual LinkedElementCollection<UseCaseElement> Subtypes
		{
			[DebuggerStepThrough]
			get
			{
				// The mirror of SuperTypes: this element is the supertype end here, so for the
				// same link B.Subtypes contains A.
				return new LinkedElementCollection<UseCaseElement>(this, Generalization.SuperTypeDomainRoleId);
			}
		}
		#endregion
		#region AssociationTo manually implemented property

		/// <summary>
		/// Returns LinkedElementCollection of UseCaseElement across Association.AssociationFromDomainRoleId relationship.
		/// </summary>
		public virtual LinkedElementCollection<UseCaseElement> AssociationTo
		{
			[DebuggerStepThrough]
			get
			{
				// This element plays the from role, so the collection lists the targets of its
				// associations; for an association from X to Y, X.AssociationTo holds Y.
				return new LinkedElementCollection<UseCaseElement>(this, Association.AssociationFromDomainRoleId);
			}
		}
		#endregion
		#region AssociationFrom manually implemented property

		/// <summary>
		/// Returns LinkedElementCollection of UseCaseElement across Association.AssociationToDomainRoleId relationship.
		/// </summary>
		public virtual LinkedElementCollection<UseCaseElement> AssociationFrom
		{
			[DebuggerStepThrough]
			get
			{
				// The opposite end of AssociationTo: for the same association from X to Y,
				// Y.AssociationFrom holds X.
				return new LinkedElementCollection<UseCaseElement>(this, Association.AssociationToDomainRoleId);
			}
		}
		#endregion

	}

	/// <summary>
	/// The UseCase element type.
	/// </summary>
	[DisplayNameResource("dorbevo.Modelling.UseCases.UseCase.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.UseCases.UseCase.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	[DomainObjectId("d9554a9d-0368-4914-83ba-e7d37f43fb21")]
	[CLSCompliant(true)]
	#pragma warning disable 659, 661
	public class UseCase : UseCaseElement
	#pragma warning restore 659, 661
	{
		#region Constructor, domain class Id

		/// <summary>
		/// UseCase domain class Id.
		/// </summary>
		public static readonly new Guid DomainClassId = new Guid(0xd9554a9d, 0x0368, 0x4914, 0x83, 0xba, 0xe7, 0xd3, 0x7f, 0x43, 0xfb, 0x21);

		/// <summary>
		/// UseCase domain class constructor.
		/// </summary>
		public UseCase(Store store, params PropertyAssignment[] propertyAssignments)
			:
				this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}

		/// <summary>
		/// UseCase domain class constructor.
		/// </summary>
		public UseCase(Partition partition, params PropertyAssignment[] propertyAssignments)
			: 
				base(partition, propertyAssignments)
		{
		}

		#endregion
		#region Precondition domain property code

		/// <summary>
		/// UseCase domain property Id for Precondition.
		/// </summary>
		public static readonly Guid PreconditionDomainPropertyId = new Guid(0x24e7a817, 0x7495, 0x44cd, 0x8e, 0x2a, 0x7b, 0xe6, 0x0f, 0x33, 0xa9, 0x0c);
		/// <summary>
		/// UseCase Precondition domain property storage.
		/// </summary>
		private string preconditionPropertyStorage = string.Empty;

		/// <summary>
		/// UseCase domain property 'Precondition'.
		/// </summary>
		[DefaultValue("")]
		[DomainObjectId("24e7a817-7495-44cd-8e2a-7be60f33a90c")]
		[Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[DisplayNameResource("dorbevo.Modelling.UseCases.UseCase/Precondition.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dorbevo.Modelling.UseCases.UseCase/Precondition.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
		public string Precondition
		{
			[DebuggerStepThrough]
			get
			{
				// The storage starts as string.Empty, matching DefaultValue(""), so a new use case
				// reports an empty precondition rather than null.
				return preconditionPropertyStorage;
			}
			[DebuggerStepThrough]
			set
			{
				// Routed through PreconditionPropertyHandler for the same change detection and
				// notification as Kind.
				UseCase.PreconditionPropertyHandler.Instance.SetValue(this, value);
			}
		}
		/// <summary>
		/// Follows the same pattern as the Kind handler, bound to UseCase and
		/// PreconditionDomainPropertyId.
		/// </summary>
		internal sealed class PreconditionPropertyHandler : DomainPropertyValueHandler<UseCase, string>
		{
			private PreconditionPropertyHandler() { }
			/// <summary>
			/// A single shared instance, reachable only through this field.
			/// </summary>
			public static readonly UseCase.PreconditionPropertyHandler Instance = new UseCase.PreconditionPropertyHandler();

			/// <summary>
			/// Ties this handler to PreconditionDomainPropertyId so the property id and its storage
			/// field stay paired.
			/// </summary>
			public sealed override Guid DomainPropertyId
			{
				[DebuggerStepThrough]
				get { return UseCase.PreconditionDomainPropertyId; }
			}

			public sealed override string GetValue(UseCase element)
			{
				// Rejects a null element before the storage field is read.
				if (element == null)
				{
					throw new ArgumentNullException("element");
				}
				return element.preconditionPropertyStorage;
			}

			public sealed override void SetValue(UseCase element, string newValue)
			{
				if (element == null)
				{
					throw new ArgumentNullException("element");
				}
				// Taken before any write so the notifications carry the replaced text.
				string oldValue = GetValue(element);
				// Assigning equal text is a no-op, but assigning null over the empty default
				// counts as a change and raises both notifications.
				if (newValue != oldValue)
				{
					// The order is changing, then the write, then changed; reordering these steps
					// would let listeners see an inconsistent value.
					ValueChanging(element, oldValue, newValue);
					element.preconditionPropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}
		}
		#endregion
		#region PostCondition domain property code

		/// <summary>
		/// UseCase domain property Id for PostCondition.
		/// </summary>
		public static readonly Guid PostConditionDomainPropertyId = new Guid(0xfb2d8508, 0xb5ef, 0x49ad, 0x8f, 0xb5, 0xfc, 0x58, 0xbd, 0xc7, 0x35, 0x06);
		/// <summary>
		/// UseCase PostCondition domain property storage.
		/// </summary>
		private string postConditionPropertyStorage = string.Empty;

		/// <summary>
		/// UseCase domain property 'PostCondition'.
		/// </summary>
		[DefaultValue("")]
		[DomainObjectId("fb2d8508-b5ef-49ad-8fb5-fc58bdc73506")]
		[Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[DisplayNameResource("dorbevo.Modelling.UseCases.UseCase/PostCondition.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dorbevo.Modelling.UseCases.UseCase/PostCondition.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
		public string PostCondition
		{
			[DebuggerStepThrough]
			get
			{
				// Returns the empty string until set, matching the DefaultValue attribute.
				return postConditionPropertyStorage;
			}
			[DebuggerStepThrough]
			set
			{
				// Writes pass through PostConditionPropertyHandler so change detection and
				// notifications apply.
				UseCase.PostConditionPropertyHandler.Instance.SetValue(this, value);
			}
		}
		/// <summary>
		/// Same handler pattern again, here bound to PostConditionDomainPropertyId and the
		/// postConditionPropertyStorage field.
		/// </summary>
		internal sealed class PostConditionPropertyHandler : DomainPropertyValueHandler<UseCase, string>
		{
			private PostConditionPropertyHandler() { }
			/// <summary>
			/// A private constructor plus this static field keep one handler for all use cases.
			/// </summary>
			public static readonly UseCase.PostConditionPropertyHandler Instance = new UseCase.PostConditionPropertyHandler();

			public sealed override Guid DomainPropertyId
			{
				[DebuggerStepThrough]
				get { return UseCase.PostConditionDomainPropertyId; }
			}

			public sealed override string GetValue(UseCase element)
			{
				if (element == null)
				{
					throw new ArgumentNullException("element");
				}
				return element.postConditionPropertyStorage;
			}

			public sealed override void SetValue(UseCase element, string newValue)
			{
				if (element == null)
				{
					throw new ArgumentNullException("element");
				}
				string oldValue = GetValue(element);
				// An unchanged value leaves the field and listeners untouched.
				if (newValue != oldValue)
				{
					ValueChanging(element, oldValue, newValue);
					// Written between the two notifications so that changing sees the old state
					// and changed sees the new one.
					element.postConditionPropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}
		}
		#endregion
		#region Extended manually implemented property

		/// <summary>
		/// Returns LinkedElementCollection of UseCase across Extend.ExtendingDomainRoleId relationship.
		/// </summary>
		public virtual LinkedElementCollection<UseCase> Extended
		{
			[DebuggerStepThrough]
			get
			{
				// This use case plays the extending role, so the collection holds the use cases it
				// extends; if A extends B, A.Extended holds B.
				return new LinkedElementCollection<UseCase>(this, Extend.ExtendingDomainRoleId);
			}
		}
		#endregion

		#region Extending manually implemented property

		/// <summary>
		/// Returns LinkedElementCollection of UseCase across Extend.ExtendedDomainRoleId relationship.
		/// </summary>
		public virtual LinkedElementCollection<UseCase> Extending
		{
			[DebuggerStepThrough]
			get
			{
				// The reverse view of Extended: for the same Extend link, B.Extending holds A.
				return new LinkedElementCollection<UseCase>(this, Extend.ExtendedDomainRoleId);
			}
		}
		#endregion
		#region Included manually implemented property

		/// <summary>
		/// Returns LinkedElementCollection of UseCase across Include.IncludingDomainRoleId relationship.
		/// </summary>
		public virtual LinkedElementCollection<UseCase> Included
		{
			[DebuggerStepThrough]
			get
			{
				// This use case plays the including role, so the result is the use cases it
				// includes; if A includes B, A.Included holds B.
				return new LinkedElementCollection<UseCase>(this, Include.IncludingDomainRoleId);
			}
		}
		#endregion
		#region Including manually implemented property

		/// <summary>
		/// Returns LinkedElementCollection of UseCase across Include.IncludedDomainRoleId relationship.
		/// </summary>
		public virtual LinkedElementCollection<UseCase> Including
		{
			[DebuggerStepThrough]
			get
			{
				// The reverse view of Included: for the same Include link, B.Including holds A.
				// Like the other collections, a new object is built on each read.
				return new LinkedElementCollection<UseCase>(this, Include.IncludedDomainRoleId);
			}
		}
		#endregion
	}

	/// <summary>
	/// The Actor element type.
	/// </summary>
	[DescriptionResource("dorbevo.Modelling.UseCases.Actor.Description", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	[DisplayNameResource("dorbevo.Modelling.UseCases.Actor.DisplayName", typeof(global::dorbevo.Modelling.UseCases.UseCasesDomainModel), "dorbevo.Modelling.UseCases.GeneratedCode.DomainModelResx")]
	[DomainObjectId("d3dc84c2-e551-4b63-bd69-23edfbc58763")]
	[CLSCompliant(true)]
	#pragma warning disable 659, 661
	public class Actor : UseCaseElement
	#pragma warning restore 659, 661
	{
		#region Constructor, domain class Id

		/// <summary>
		/// Actor domain class Id.
		/// </summary>
		public static readonly new Guid DomainClassId = new Guid(0xd3dc84c2, 0xe551, 0x4b63, 0xbd, 0x69, 0x23, 0xed, 0xfb, 0xc5, 0x87, 0x63);

		/// <summary>
		/// Actor domain class constructor.
		/// </summary>
		public Actor(Store store, params PropertyAssignment[] propertyAssignments)
			:
				this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}

		/// <summary>
		/// Actor domain class constructor.
		/// </summary>
		public Actor(Partition partition, params PropertyAssignment[] propertyAssignments)
			: 
				base(partition, propertyAssignments)
		{
		}

		#endregion
	}
}
#pragma warning restore 1591
