namespace dorbevo.Modelling.ClassDiagrams
{
	using System;
	using System.Diagnostics;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Design;

	/// <summary>
	/// DomainClass ModelType: what a model root holds in its Types (classes, interfaces and n-ary
	/// associations), may implement interfaces and be the subject of comments.
	/// </summary>
	[CLSCompliant(true)]
	[DomainObjectId("3f0c2d41-8b6e-4a57-9d1c-6e2a7b4f9c10")]
	[DisplayNameResource("dorbevo.Modelling.ClassDiagrams.ModelType.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.ClassDiagrams.ModelType.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	public abstract class ModelType : NamedElement
	{
		#region Constructor, domain class Id
		/// <summary>
		/// ModelType domain class id.
		/// </summary>
		public new static readonly Guid DomainClassId = new Guid("3f0c2d41-8b6e-4a57-9d1c-6e2a7b4f9c10");

		protected ModelType(Partition partition, PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion

		#region Opposite roles
		/// <summary>
		/// The model root that holds this type through ModelRootHasTypes.
		/// </summary>
		public virtual ModelRoot ModelRoot
		{
			[DebuggerStepThrough]
			get { return DomainRoleInfo.GetLinkedElement(this, ModelRootHasTypes.TypeDomainRoleId) as ModelRoot; }
			[DebuggerStepThrough]
			set { DomainRoleInfo.SetLinkedElement(this, ModelRootHasTypes.TypeDomainRoleId, value); }
		}

		/// <summary>
		/// The interfaces this type implements (Implementation links where it is the implementor).
		/// </summary>
		public virtual LinkedElementCollection<ModelInterface> Implements
		{
			[DebuggerStepThrough]
			get { return new LinkedElementCollection<ModelInterface>(this, Implementation.ImplementorDomainRoleId); }
		}

		/// <summary>
		/// The comments that refer to this type.
		/// </summary>
		public virtual LinkedElementCollection<Comment> Comments
		{
			[DebuggerStepThrough]
			get { return new LinkedElementCollection<Comment>(this, CommentsReferenceTypes.SubjectDomainRoleId); }
		}
		#endregion
	}

	/// <summary>
	/// DomainClass ModelClass: a class with attributes and operations, at most one superclass,
	/// associations to other classes and a kind (stereotype) and inheritance modifier.
	/// </summary>
	[CLSCompliant(true)]
	[DomainObjectId("8e5b1c7a-2f4d-4b39-a0e6-51d9c3f7a284")]
	[DisplayNameResource("dorbevo.Modelling.ClassDiagrams.ModelClass.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	[DescriptionResource("dorbevo.Modelling.ClassDiagrams.ModelClass.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
	public class ModelClass : ModelType
	{
		#region Constructor, domain class Id
		/// <summary>
		/// ModelClass domain class id.
		/// </summary>
		public new static readonly Guid DomainClassId = new Guid("8e5b1c7a-2f4d-4b39-a0e6-51d9c3f7a284");

		public ModelClass(Store store, params PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}

		public ModelClass(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion

		#region Kind domain property
		private string kindPropertyStorage = string.Empty;

		/// <summary>
		/// DomainProperty Kind: the kind of class (a stereotype such as "entity"); empty by default.
		/// </summary>
		[DomainObjectId("b2d7e941-5c3a-4f86-9e12-7a4c0d6b3e58")]
		[DisplayNameResource("dorbevo.Modelling.ClassDiagrams.ModelClass/Kind.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dorbevo.Modelling.ClassDiagrams.ModelClass/Kind.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		public string Kind
		{
			[DebuggerStepThrough]
			get { return kindPropertyStorage; }
			[DebuggerStepThrough]
			set { KindPropertyHandler.Instance.SetValue(this, value); }
		}

		public static readonly Guid KindDomainPropertyId = new Guid("b2d7e941-5c3a-4f86-9e12-7a4c0d6b3e58");

		/// <summary>
		/// Value handler for the ModelClass.Kind domain property.
		/// </summary>
		internal sealed class KindPropertyHandler : FieldPropertyHandler<string>
		{
			private KindPropertyHandler() { }
			public static readonly KindPropertyHandler Instance = new KindPropertyHandler();
			public override Guid DomainPropertyId { get { return KindDomainPropertyId; } }
			protected override ref string Field(ModelClass element) { return ref element.kindPropertyStorage; }
		}

		/// <summary>
		/// A handler of a property kept in a field of the class: a change is made (and told to the
		/// store) only when the value differs.
		/// </summary>
		internal abstract class FieldPropertyHandler<TValue> : DomainPropertyValueHandler<ModelClass, TValue>
		{
			protected abstract ref TValue Field(ModelClass element);
			public override TValue GetValue(ModelClass element) { return Field(element); }
			public override void SetValue(ModelClass element, TValue newValue)
			{
				TValue oldValue = GetValue(element);
				if (!System.Collections.Generic.EqualityComparer<TValue>.Default.Equals(newValue, oldValue))
				{
					ValueChanging(element, oldValue, newValue);
					Field(element) = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}
		}
		#endregion

		#region IsAbstract domain property
		private InheritanceModifier isAbstractPropertyStorage = InheritanceModifier.None;

		/// <summary>
		/// DomainProperty IsAbstract: whether the class may be instantiated or inherited from.
		/// </summary>
		[DomainObjectId("4a9c6e13-d7b2-4e58-8f31-c0e5a2b9d674")]
		[DisplayNameResource("dorbevo.Modelling.ClassDiagrams.ModelClass/IsAbstract.DisplayName", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		[DescriptionResource("dorbevo.Modelling.ClassDiagrams.ModelClass/IsAbstract.Description", typeof(global::dorbevo.Modelling.ClassDiagrams.ClassDiagramsDomainModel), "dorbevo.Modelling.ClassDiagrams.GeneratedCode.DomainModelResx")]
		public InheritanceModifier IsAbstract
		{
			[DebuggerStepThrough]
			get { return isAbstractPropertyStorage; }
			[DebuggerStepThrough]
			set { IsAbstractPropertyHandler.Instance.SetValue(this, value); }
		}

		public static readonly Guid IsAbstractDomainPropertyId = new Guid("4a9c6e13-d7b2-4e58-8f31-c0e5a2b9d674");

		/// <summary>
		/// Value handler for the ModelClass.IsAbstract domain property.
		/// </summary>
		internal sealed class IsAbstractPropertyHandler : FieldPropertyHandler<InheritanceModifier>
		{
			private IsAbstractPropertyHandler() { }
			public static readonly IsAbstractPropertyHandler Instance = new IsAbstractPropertyHandler();
			public override Guid DomainPropertyId { get { return IsAbstractDomainPropertyId; } }
			protected override ref InheritanceModifier Field(ModelClass element) { return ref element.isAbstractPropertyStorage; }
		}
		#endregion

		#region Roles
		/// <summary>
		/// The attributes the class embeds (ClassHasAttributes).
		/// </summary>
		public virtual LinkedElementCollection<ModelAttribute> Attributes
		{
			[DebuggerStepThrough]
			get { return new LinkedElementCollection<ModelAttribute>(this, ClassHasAttributes.ModelClassDomainRoleId); }
		}

		/// <summary>
		/// The operations the class embeds (ClassHasOperations).
		/// </summary>
		public virtual LinkedElementCollection<ClassOperation> Operations
		{
			[DebuggerStepThrough]
			get { return new LinkedElementCollection<ClassOperation>(this, ClassHasOperations.ModelClassDomainRoleId); }
		}

		/// <summary>
		/// The class this one derives from (Generalization where it is the subclass), or null.
		/// </summary>
		public virtual ModelClass Superclass
		{
			[DebuggerStepThrough]
			get { return Generalization.GetSuperclass(this); }
			[DebuggerStepThrough]
			set { Generalization.SetSuperclass(this, value); }
		}

		/// <summary>
		/// The classes that derive from this one.
		/// </summary>
		public virtual LinkedElementCollection<ModelClass> Subtacls
		{
			[DebuggerStepThrough]
			get { return Generalization.GetSubtacls(this); }
		}
		#endregion

		#region Merge methods
		/// <summary>
		/// Attributes and class operations may be dropped on a class.
		/// </summary>
		protected override bool CanMerge(ProtoElementBase rootElement, ElementGroupPrototype elementGroupPrototype)
		{
			if (elementGroupPrototype == null)
			{
				throw new ArgumentNullException("elementGroupPrototype");
			}
			if (rootElement != null)
			{
				DomainClassInfo rootClass = this.Partition.DomainDataDirectory.GetDomainClass(rootElement.DomainClassId);
				if (rootClass.IsDerivedFrom(ModelAttribute.DomainClassId) || rootClass.IsDerivedFrom(ClassOperation.DomainClassId))
				{
					return true;
				}
			}
			return base.CanMerge(rootElement, elementGroupPrototype);
		}

		/// <summary>
		/// An attribute or operation merged into the class becomes one of its own.
		/// </summary>
		protected override void MergeRelate(ModelElement sourceElement, ElementGroup elementGroup)
		{
			if (sourceElement == null)
			{
				throw new ArgumentNullException("sourceElement");
			}
			ModelAttribute attribute = sourceElement as ModelAttribute;
			if (attribute != null)
			{
				this.Attributes.Add(attribute);
				return;
			}
			ClassOperation operation = sourceElement as ClassOperation;
			if (operation != null)
			{
				this.Operations.Add(operation);
				return;
			}
			base.MergeRelate(sourceElement, elementGroup);
		}
		#endregion
	}
}
