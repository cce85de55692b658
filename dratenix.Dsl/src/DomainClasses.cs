/*
 * Defines model element classes for a Visual Studio modeling store: a named Property with typed
 * settings and an owner link, a free-text Comment linked to a model and to subject objects, a
 * Method owned by an object, and a root object attached to a model. Each stored setting keeps its
 * value in a private field and has a nested singleton handler. Public setters pass through that
 * handler, which rejects a null element, skips equal values and wraps the field write in
 * ValueChanging and ValueChanged so the store sees the change; getters read the field directly.
 * NameAndType has no field of its own: its handler reads and writes it through GetNameAndTypeValue
 * and SetNameAndTypeValue, which join and split Name and Type. Links to owning or related elements
 * are read and written through DomainRoleInfo by role id rather than kept on the element, and
 * Property adds two validation methods that report an empty type text or an empty name against
 * both the property and its owner.
 */
#pragma warning disable 1591 // Disable warnings regarding missing XML documentation comments

namespace dratenix.Dsl
{
	#region Model class Property

	/// <summary>
	/// Domain class Property.
	/// </summary>
	[global::System.CLSCompliant(true)]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute(@"dratenix.Dsl.Property.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), @"dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute(@"dratenix.Dsl.Property.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), @"dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute(@"0c6ce4c0-7deb-4ddd-b460-441fa98bbf98")]
	[global::Microsoft.VisualStudio.Modeling.Validation.ValidationStateAttribute(global::Microsoft.VisualStudio.Modeling.Validation.ValidationState.Enabled)]
	public class Property : global::dratenix.Dsl.NamedElement
	{
		#region Constructors and domain class stuff

		#region Domain class Id

		/// <summary>
		/// Domain Class Id for Property.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x0C6CE4C0, 0x7DEB, 0x4DDD, 0xB4, 0x60, 0x44, 0x1F, 0xA9, 0x8B, 0xBF, 0x98);
		#endregion
		#region Custom constructors

		/// <summary>
		/// Property constructor.
		/// </summary>
		/// <param name="store">Store where this element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public Property(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this(store != null ? store.DefaultPartition : null, propertyAssignments)
		{
		}

		/// <summary>
		/// Property constructor.
		/// </summary>
		/// <param name="partition">Partition where this element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public Property(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion
		#endregion
		#region Domain properties

		/// <summary>
		/// DomainProperty Id for Type.
		/// </summary>
		public static readonly global::System.Guid TypeDomainPropertyId = new global::System.Guid(0x408548BF, 0x0B1E, 0x4CDB, 0xA7, 0xAA, 0x22, 0xF6, 0xE4, 0x96, 0x9B, 0x07);
		/// <summary>
		/// Starts at SupportedType.String, the same value the DefaultValueAttribute on Type
		/// declares, so the value of a fresh Property and its declared default agree.
		/// </summary>
		private global::dratenix.Dsl.SupportedType typePropertyStorage = global::dratenix.Dsl.SupportedType.String;
		/// <summary>
		/// Storage handler for Type.
		/// </summary>
		internal sealed class TypePropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::dratenix.Dsl.Property, global::dratenix.Dsl.SupportedType>
		{
			#region TypePropertyHandler

			/// <summary>
			/// Private, so the static Instance below is the only handler object of this type that
			/// can exist.
			/// </summary>
			private TypePropertyHandler()
			{
			}

			/// <summary>
			/// Handler instance.
			/// </summary>
			public static readonly global::dratenix.Dsl.Property.TypePropertyHandler Instance = new global::dratenix.Dsl.Property.TypePropertyHandler();

			/// <summary>
			/// The DomainProperty that this handler works with.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				// Lets the debugger step over this accessor instead of into it; the same attribute
				// is used on every accessor in this file.
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					// Binds the handler to the Type property's Guid, which equals the
					// DomainObjectIdAttribute value placed on Type.
					return global::dratenix.Dsl.Property.TypeDomainPropertyId;
				}
			}

			/// <summary>
			/// Retrieves value of DomainProperty.
			/// </summary>
			public sealed override global::dratenix.Dsl.SupportedType GetValue(global::dratenix.Dsl.Property element)
			{
				// Both GetValue and SetValue check the element first, so a null element throws
				// ArgumentNullException naming "element" before any field is touched.
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				// Plain field read; reading through the handler raises no notifications.
				return element.typePropertyStorage;
			}

			/// <summary>
			/// Sets the value of DomainProperty.
			/// </summary>
			public sealed override void SetValue(global::dratenix.Dsl.Property element, global::dratenix.Dsl.SupportedType newValue)
			{
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				// Reads the current value through GetValue so the comparison uses the same path
				// any other caller of the handler would.
				global::dratenix.Dsl.SupportedType oldValue = GetValue(element);
				// Assigning the value already held does nothing: no ValueChanging, no write, no
				// ValueChanged. For example, setting String over String leaves the element
				// untouched.
				if (newValue != oldValue)
				{
					// Announced before the field changes, with old and new values, so anything
					// notified at this point still finds the old value stored.
					this.ValueChanging(element, oldValue, newValue);
					element.typePropertyStorage = newValue;
					// Announced after the write with the same old and new pair, completing the
					// change notification.
					this.ValueChanged(element, oldValue, newValue);
				}
			}
			#endregion
		}

		/// <summary>
		/// Gets or sets Type.
		/// </summary>
		[global::System.ComponentModel.DefaultValueAttribute(global::dratenix.Dsl.SupportedType.String)]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute(@"408548bf-0b1e-4cdb-a7aa-22f6e4969b07")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute(@"dratenix.Dsl.Property/Type.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), @"dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute(@"dratenix.Dsl.Property/Type.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), @"dratenix.Dsl.GeneratedCode.DomainModelResx")]
		public global::dratenix.Dsl.SupportedType Type
		{
			// The getter bypasses the handler and returns the field directly.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return this.typePropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Writes go through the shared handler so every change of Type passes the equality
				// check and the change notifications; assigning the field directly would skip
				// both.
				global::dratenix.Dsl.Property.TypePropertyHandler.Instance.SetValue(this, value);
			}
		}

		/// <summary>
		/// DomainProperty Id for DefaultValue.
		/// </summary>
		public static readonly global::System.Guid DefaultValueDomainPropertyId = new global::System.Guid(0x2B344F8B, 0x3E9E, 0x4FDF, 0xBA, 0x35, 0x54, 0xD9, 0xA5, 0x06, 0xC1, 0x31);
		/// <summary>
		/// Empty string rather than null, matching DefaultValueAttribute(""), so a fresh
		/// DefaultValue is non-null.
		/// </summary>
		private string defaultValuePropertyStorage = string.Empty;
		/// <summary>
		/// Storage handler for DefaultValue.
		/// </summary>
		internal sealed class DefaultValuePropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::dratenix.Dsl.Property, string>
		{
			#region DefaultValuePropertyHandler

			/// <summary>
			/// Same singleton pattern as the Type handler: only Instance exists.
			/// </summary>
			private DefaultValuePropertyHandler()
			{
			}

			/// <summary>
			/// Handler instance.
			/// </summary>
			public static readonly global::dratenix.Dsl.Property.DefaultValuePropertyHandler Instance = new global::dratenix.Dsl.Property.DefaultValuePropertyHandler();

			/// <summary>
			/// The DomainProperty that this handler works with.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					// Binds this handler to DefaultValueDomainPropertyId, the Guid also given in
					// the DomainObjectIdAttribute on DefaultValue.
					return global::dratenix.Dsl.Property.DefaultValueDomainPropertyId;
				}
			}

			/// <summary>
			/// Retrieves value of DomainProperty.
			/// </summary>
			public sealed override string GetValue(global::dratenix.Dsl.Property element)
			{
				// Null element throws before the field is read.
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				// Returns the stored string as is; after a caller assigns null, this returns null
				// rather than the empty default.
				return element.defaultValuePropertyStorage;
			}

			/// <summary>
			/// Sets the value of DomainProperty.
			/// </summary>
			public sealed override void SetValue(global::dratenix.Dsl.Property element, string newValue)
			{
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				string oldValue = GetValue(element);
				// String != compares values ordinally, so "a" replacing "a" is skipped while null
				// replacing "" counts as a change and raises notifications.
				if (newValue != oldValue)
				{
					this.ValueChanging(element, oldValue, newValue);
					element.defaultValuePropertyStorage = newValue;
					// Reported after the field has been written, completing the pair begun by
					// ValueChanging.
					this.ValueChanged(element, oldValue, newValue);
				}
			}
			#endregion
		}

		/// <summary>
		/// Gets or sets DefaultValue.
		/// </summary>
		[global::System.ComponentModel.DefaultValueAttribute("")]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute(@"2b344f8b-3e9e-4fdf-ba35-54d9a506c131")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute(@"dratenix.Dsl.Property/DefaultValue.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), @"dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute(@"dratenix.Dsl.Property/DefaultValue.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), @"dratenix.Dsl.GeneratedCode.DomainModelResx")]
		public string DefaultValue
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Reads the field directly, without the handler.
				return this.defaultValuePropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Every assignment goes through the handler so equal values are skipped and real
				// changes are announced.
				global::dratenix.Dsl.Property.DefaultValuePropertyHandler.Instance.SetValue(this, value);
			}
		}

		/// <summary>
		/// DomainProperty Id for NameAndType.
		/// </summary>
		public static readonly global::System.Guid NameAndTypeDomainPropertyId = new global::System.Guid(0x70b40bdc, 0x5b33, 0x44b2, 0x93, 0x96, 0x45, 0x13, 0x63, 0x90, 0xa6, 0x02);
		/// <summary>
		/// Implements DomainProperty.NameAndType.
		/// </summary>
		internal sealed class NameAndTypePropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::dratenix.Dsl.Property, string>
		{
			#region NameAndTypePropertyHandler

			/// <summary>
			/// Private; Instance is the only handler object for NameAndType.
			/// </summary>
			private NameAndTypePropertyHandler()
			{
			}

			/// <summary>
			/// Handler instance.
			/// </summary>
			public static readonly global::dratenix.Dsl.Property.NameAndTypePropertyHandler Instance = new global::dratenix.Dsl.Property.NameAndTypePropertyHandler();

			/// <summary>
			/// The DomainProperty that this handler works with.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					// NameAndTypeDomainPropertyId has no backing field; the attribute on
					// NameAndType marks it as CustomStorage, and this handler supplies the reads
					// and writes.
					return global::dratenix.Dsl.Property.NameAndTypeDomainPropertyId;
				}
			}

			/// <summary>
			/// Retrieves value of DomainProperty.
			/// </summary>
			public sealed override string GetValue(global::dratenix.Dsl.Property element)
			{
				// Null element throws before Name or Type is read.
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				// Computed on every read from Name and Type through GetNameAndTypeValue; nothing
				// is cached, so the text always reflects the current pair.
				return element.GetNameAndTypeValue();
			}

			/// <summary>
			/// Sets the value of DomainProperty.
			/// </summary>
			public sealed override void SetValue(global::dratenix.Dsl.Property element, string newValue)
			{
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				// oldValue is the formatted text, such as "Id : String", not whatever text was
				// last assigned.
				string oldValue = GetValue(element);
				// The comparison is against the formatted form, so "Id:String" differs from "Id :
				// String" and still proceeds even though Name and Type end up as they were.
				if (newValue != oldValue)
				{
					this.ValueChanging(element, oldValue, newValue);
					// Delegates to SetNameAndTypeValue, which splits the text and assigns Name and
					// Type through their setters, so Type's own handler raises its notifications
					// inside this change.
					element.SetNameAndTypeValue(newValue);
					// The new value reported is re-read rather than newValue because the stored
					// result is normalized: assigning "  Id:String " reports "Id : String", and an
					// unparsable type part reports the String fallback.
					this.ValueChanged(element, oldValue, this.GetValue(element));
				}
			}
			#endregion
		}

		/// <summary>
		/// Gets or sets NameAndType.
		/// </summary>
		[global::System.ComponentModel.Browsable(false)]
		[global::Microsoft.VisualStudio.Modeling.DomainPropertyAttribute(Kind = global::Microsoft.VisualStudio.Modeling.DomainPropertyKind.CustomStorage)]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("70b40bdc-5b33-44b2-9396-45136390a602")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("dratenix.Dsl.Property/NameAndType.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), "dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute(@"dratenix.Dsl.Property/NameAndType.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), @"dratenix.Dsl.GeneratedCode.DomainModelResx")]
		public string NameAndType
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Unlike the stored properties, the getter must go through the handler because
				// there is no field; the value is rebuilt from Name and Type each time.
				return global::dratenix.Dsl.Property.NameAndTypePropertyHandler.Instance.GetValue(this);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Assignment runs the handler's compare, split and notify sequence.
				global::dratenix.Dsl.Property.NameAndTypePropertyHandler.Instance.SetValue(this, value);
			}
		}

		/// <summary>
		/// Gets or sets PersistentObjectBase.
		/// </summary>
		public virtual global::dratenix.Dsl.PersistentObjectBase PersistentObjectBase
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Finds the element at the other end of this property's
				// PersistentObjectBaseHasProperties link through the Property role id; the as cast
				// yields null when there is no linked element or it is not a PersistentObjectBase.
				return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(this, global::dratenix.Dsl.PersistentObjectBaseHasProperties.PropertyDomainRoleId) as global::dratenix.Dsl.PersistentObjectBase;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Sets the owner by writing the link for the Property role, so ownership lives in
				// the relationship rather than in a field on this element.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(this, global::dratenix.Dsl.PersistentObjectBaseHasProperties.PropertyDomainRoleId, value);
			}
		}

		/// <summary>
		/// DomainProperty Id for ObjectName.
		/// </summary>
		public static readonly global::System.Guid ObjectNameDomainPropertyId = new global::System.Guid(0xED3DC4AC, 0x068A, 0x4CF8, 0xAF, 0x61, 0xC1, 0xC1, 0xEE, 0x9D, 0x4B, 0xC4);
		/// <summary>
		/// Defaults to false; no DefaultValueAttribute is declared for ObjectName.
		/// </summary>
		private bool objectNamePropertyStorage;
		/// <summary>
		/// Storage handler for ObjectName.
		/// </summary>
		internal sealed class ObjectNamePropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::dratenix.Dsl.Property, bool>
		{
			#region ObjectNamePropertyHandler

			/// <summary>
			/// Private; only Instance exists.
			/// </summary>
			private ObjectNamePropertyHandler()
			{
			}

			/// <summary>
			/// Handler instance.
			/// </summary>
			public static readonly global::dratenix.Dsl.Property.ObjectNamePropertyHandler Instance = new global::dratenix.Dsl.Property.ObjectNamePropertyHandler();

			/// <summary>
			/// The DomainProperty that this handler works with.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					// Binds this handler to ObjectNameDomainPropertyId.
					return global::dratenix.Dsl.Property.ObjectNameDomainPropertyId;
				}
			}

			/// <summary>
			/// Retrieves value of DomainProperty.
			/// </summary>
			public sealed override bool GetValue(global::dratenix.Dsl.Property element)
			{
				// Null element throws before the field is read.
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				// Returns the stored flag.
				return element.objectNamePropertyStorage;
			}

			/// <summary>
			/// Sets the value of DomainProperty.
			/// </summary>
			public sealed override void SetValue(global::dratenix.Dsl.Property element, bool newValue)
			{
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				bool oldValue = GetValue(element);
				// Only an actual flip between true and false raises notifications and writes the
				// field.
				if (newValue != oldValue)
				{
					this.ValueChanging(element, oldValue, newValue);
					element.objectNamePropertyStorage = newValue;
					// Reported after the write with the old and new flag.
					this.ValueChanged(element, oldValue, newValue);
				}
			}
			#endregion
		}

		/// <summary>
		/// Gets or sets ObjectName.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("ed3dc4ac-068a-4cf8-af61-c1c1ee9d4bc4")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute(@"dratenix.Dsl.Property/ObjectName.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), @"dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute(@"dratenix.Dsl.Property/ObjectName.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), @"dratenix.Dsl.GeneratedCode.DomainModelResx")]
		public bool ObjectName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Direct field read.
				return this.objectNamePropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Assignment goes through the handler so only a real flip is announced.
				global::dratenix.Dsl.Property.ObjectNamePropertyHandler.Instance.SetValue(this, value);
			}
		}

		/// <summary>
		/// DomainProperty Id for Size.
		/// </summary>
		public static readonly global::System.Guid SizeDomainPropertyId = new global::System.Guid(0x640DE9B4, 0xF7A2, 0x4207, 0x88, 0xC6, 0x61, 0xE1, 0x9E, 0x31, 0x93, 0x27);
		/// <summary>
		/// Nullable, so null stands for no size set; a fresh element starts with null.
		/// </summary>
		private global::System.Nullable<uint> sizePropertyStorage;
		/// <summary>
		/// Storage handler for Size.
		/// </summary>
		internal sealed class SizePropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::dratenix.Dsl.Property, global::System.Nullable<uint>>
		{
			#region SizePropertyHandler

			/// <summary>
			/// Private; only Instance exists.
			/// </summary>
			private SizePropertyHandler()
			{
			}

			/// <summary>
			/// Handler instance.
			/// </summary>
			public static readonly global::dratenix.Dsl.Property.SizePropertyHandler Instance = new global::dratenix.Dsl.Property.SizePropertyHandler();

			/// <summary>
			/// The DomainProperty that this handler works with.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					// Binds this handler to SizeDomainPropertyId.
					return global::dratenix.Dsl.Property.SizeDomainPropertyId;
				}
			}

			/// <summary>
			/// Retrieves value of DomainProperty.
			/// </summary>
			public sealed override global::System.Nullable<uint> GetValue(global::dratenix.Dsl.Property element)
			{
				// Null element throws before the field is read.
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				// Returns the stored value, which may be null.
				return element.sizePropertyStorage;
			}

			/// <summary>
			/// Sets the value of DomainProperty.
			/// </summary>
			public sealed override void SetValue(global::dratenix.Dsl.Property element, global::System.Nullable<uint> newValue)
			{
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				global::System.Nullable<uint> oldValue = GetValue(element);
				// Lifted != on Nullable<uint>: null against null counts as equal and is skipped,
				// while null against 0 differs, so setting 0 on a fresh element raises
				// notifications. Likewise old 5, new 5 is a no-op, but old 5, new null is a
				// change.
				if (newValue != oldValue)
				{
					this.ValueChanging(element, oldValue, newValue);
					element.sizePropertyStorage = newValue;
					// Reported after the write, with either value possibly null.
					this.ValueChanged(element, oldValue, newValue);
				}
			}
			#endregion
		}

		/// <summary>
		/// Gets or sets Size.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("640de9b4-f7a2-4207-88c6-61e19e319327")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute(@"dratenix.Dsl.Property/Size.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), @"dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute(@"dratenix.Dsl.Property/Size.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), @"dratenix.Dsl.GeneratedCode.DomainModelResx")]
		public global::System.Nullable<uint> Size
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Direct field read; null is returned as is.
				return this.sizePropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Assignment, including null, goes through the handler.
				global::dratenix.Dsl.Property.SizePropertyHandler.Instance.SetValue(this, value);
			}
		}

		/// <summary>
		/// DomainProperty Id for CachedBLOB.
		/// </summary>
		public static readonly global::System.Guid CachedBLOBDomainPropertyId = new global::System.Guid(0x1A55BA6F, 0x585B, 0x4482, 0x8B, 0x64, 0x38, 0x61, 0xFB, 0x51, 0x4A, 0xB7);
		/// <summary>
		/// Defaults to false; no DefaultValueAttribute is declared for CachedBLOB.
		/// </summary>
		private bool cachedBLOBPropertyStorage;
		/// <summary>
		/// Storage handler for CachedBLOB.
		/// </summary>
		internal sealed class CachedBLOBPropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::dratenix.Dsl.Property, bool>
		{
			#region CachedBLOBPropertyHandler

			/// <summary>
			/// Private; only Instance exists.
			/// </summary>
			private CachedBLOBPropertyHandler()
			{
			}

			/// <summary>
			/// Handler instance.
			/// </summary>
			public static readonly global::dratenix.Dsl.Property.CachedBLOBPropertyHandler Instance = new global::dratenix.Dsl.Property.CachedBLOBPropertyHandler();

			/// <summary>
			/// The DomainProperty that this handler works with.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					// Binds this handler to CachedBLOBDomainPropertyId.
					return global::dratenix.Dsl.Property.CachedBLOBDomainPropertyId;
				}
			}

			/// <summary>
			/// Retrieves value of DomainProperty.
			/// </summary>
			public sealed override bool GetValue(global::dratenix.Dsl.Property element)
			{
				// Null element throws before the field is read.
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				// Returns the stored flag.
				return element.cachedBLOBPropertyStorage;
			}

			/// <summary>
			/// Sets the value of DomainProperty.
			/// </summary>
			public sealed override void SetValue(global::dratenix.Dsl.Property element, bool newValue)
			{
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				bool oldValue = GetValue(element);
				// Setting the flag to its current value is skipped entirely.
				if (newValue != oldValue)
				{
					this.ValueChanging(element, oldValue, newValue);
					element.cachedBLOBPropertyStorage = newValue;
					// Reported after the write with the old and new flag.
					this.ValueChanged(element, oldValue, newValue);
				}
			}
			#endregion
		}

		/// <summary>
		/// Gets or sets CachedBLOB.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("1a55ba6f-585b-4482-8b64-3861fb514ab7")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute(@"dratenix.Dsl.Property/CachedBLOB.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), @"dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute(@"dratenix.Dsl.Property/CachedBLOB.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), @"dratenix.Dsl.GeneratedCode.DomainModelResx")]
		public bool CachedBLOB
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Direct field read.
				return this.cachedBLOBPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Assignment goes through the handler so unchanged values raise nothing.
				global::dratenix.Dsl.Property.CachedBLOBPropertyHandler.Instance.SetValue(this, value);
			}
		}
		#endregion
		#region Customize Property Display

		/// <summary>
		/// Joins Name and Type as "name : type" with both sides trimmed; for example, Name " Id "
		/// with Type String yields "Id : String". This is the value the NameAndType handler returns
		/// and compares against.
		/// </summary>
		public string GetNameAndTypeValue()
		{
			return Name.Trim() + " : " + Type.ToString().Trim();
		}
		
		/// <summary>
		/// Parses "name : type" text back into Name and Type, and is called by the NameAndType
		/// handler. For well-formed input it inverts GetNameAndTypeValue, so reading the text and
		/// assigning it back reproduces the same pair.
		/// </summary>
		public void SetNameAndTypeValue(string newValue)
		{
		    // Name and Type are restored by the store itself during undo, redo and rollback.
		    if (this.Store.InUndoRedoOrRollback)
		        return;
		    // Splits on every colon; only the first two pieces are used, so "A:String:x" sets Name
		    // to "A", parses "String" as the type and drops the rest.
		    string[] pair = newValue.Split(':');
		    // Split returns at least one piece for any string, so Name is always assigned, and an
		    // empty text sets Name to "".
		    if (pair.Length > 0)
		        Name = pair[0].Trim();
		    // The try covers only the type parse; Name has already been assigned by the time a
		    // parse failure is caught.
		    try
		    {
		        // Without a colon only Name changes; for example, "Title" leaves Type as it was.
		        if (pair.Length > 1)
		            Type = (SupportedType)global::System.Enum.Parse(typeof(SupportedType),pair[1].Trim());
		    }
		    catch
		    {
		        // Any failure in the parse, such as the empty type part from "Title : " or a name
		        // SupportedType does not define (matching is case-sensitive), resets Type to
		        // String instead of throwing.
		        Type = SupportedType.String;
		    }
		}
		#endregion

		#region Validation Methods
		/// <summary>
		/// Registered for the Open, Save and Menu validation categories, so it runs when a model is
		/// loaded, saved, or validated from the menu.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Validation.ValidationMethod(global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Open | global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Save | global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Menu)]
		private void ValidateAttributeTypeDefined(global::Microsoft.VisualStudio.Modeling.Validation.ValidationContext context)
		{
			// Tests the trimmed text form of the enum value; the warning is logged only when that
			// text is empty.
			if(string.IsNullOrEmpty(this.Type.ToString().Trim()))
			{
				// Fills the resource message with the owner's name first and this property's name
				// second, formatted with the current UI culture.
				string message = string.Format(global::System.Globalization.CultureInfo.CurrentUICulture,global::dratenix.Dsl.Validation.Resource.MissingAttributeTypeWarning,PersistentObjectBase.Name,this.Name);
				// Logs a warning, not an error, under code "ClassDiagramWarning 01", attaching
				// both this property and its owner as the elements the message refers to.
				context.LogWarning(message, "ClassDiagramWarning 01", this, this.PersistentObjectBase);
			}
		}

		/// <summary>
		/// Runs in the same three categories as the type check.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Validation.ValidationMethod(global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Open | global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Save | global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Menu)]
		private void ValidateAttributeNameNonEmpty(global::Microsoft.VisualStudio.Modeling.Validation.ValidationContext context)
		{
			// Trimming first makes a whitespace-only name such as "   " count as empty.
			if(string.IsNullOrEmpty(this.Name.Trim()))
			{
				// Only the owner's name goes into the message, since this property's own name is
				// the empty part.
				string message = string.Format(global::System.Globalization.CultureInfo.CurrentUICulture,global::dratenix.Dsl.Validation.Resource.EmptyAttributeNameError,PersistentObjectBase.Name);
				// Logged as an error under code "ClassDiagramError 04", against both the property
				// and its owner.
				context.LogError(message, "ClassDiagramError 04", this, this.PersistentObjectBase);
			}
		}
		#endregion
	}
	#endregion

	#region Model class Comment

	/// <summary>
	/// Domain class Comment.
	/// </summary>
	[global::System.CLSCompliant(true)]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute(@"dratenix.Dsl.Comment.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), @"dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute(@"dratenix.Dsl.Comment.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), @"dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute(@"74820d4a-bab7-4f81-ad22-c7227861e7eb")]
	public class Comment : global::Microsoft.VisualStudio.Modeling.ModelElement
	{
		#region Constructors and domain class stuff

		#region Domain class Id

		/// <summary>
		/// Domain Class Id for Comment.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x74820D4A, 0xBAB7, 0x4F81, 0xAD, 0x22, 0xC7, 0x22, 0x78, 0x61, 0xE7, 0xEB);
		#endregion
		#region Custom constructors

		/// <summary>
		/// Comment constructor.
		/// </summary>
		/// <param name="store">Store where this element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public Comment(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this(store != null ? store.DefaultPartition : null, propertyAssignments)
		{
		}

		/// <summary>
		/// Comment constructor.
		/// </summary>
		/// <param name="partition">Partition where this element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public Comment(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion
		#endregion
		#region Domain properties

		/// <summary>
		/// DomainProperty Id for Text.
		/// </summary>
		public static readonly global::System.Guid TextDomainPropertyId = new global::System.Guid(0x60801921, 0x2CBB, 0x4137, 0xBF, 0xC0, 0x6B, 0xFC, 0xB2, 0x44, 0x2C, 0x58);
		/// <summary>
		/// Starts empty, matching DefaultValueAttribute("") on Text.
		/// </summary>
		private string textPropertyStorage = string.Empty;
		/// <summary>
		/// Storage handler for Text.
		/// </summary>
		internal sealed class TextPropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::dratenix.Dsl.Comment, string>
		{
			#region TextPropertyHandler

			/// <summary>
			/// Private; only Instance exists.
			/// </summary>
			private TextPropertyHandler()
			{
			}

			/// <summary>
			/// Handler instance.
			/// </summary>
			public static readonly global::dratenix.Dsl.Comment.TextPropertyHandler Instance = new global::dratenix.Dsl.Comment.TextPropertyHandler();

			/// <summary>
			/// The DomainProperty that this handler works with.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					// Binds this handler to TextDomainPropertyId.
					return global::dratenix.Dsl.Comment.TextDomainPropertyId;
				}
			}

			/// <summary>
			/// Retrieves value of DomainProperty.
			/// </summary>
			public sealed override string GetValue(global::dratenix.Dsl.Comment element)
			{
				// Null element throws before the field is read.
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				// Returns the stored text unchanged, line breaks included.
				return element.textPropertyStorage;
			}

			/// <summary>
			/// Sets the value of DomainProperty.
			/// </summary>
			public sealed override void SetValue(global::dratenix.Dsl.Comment element, string newValue)
			{
				if (element == null)
				{
					throw new global::System.ArgumentNullException("element");
				}
				string oldValue = GetValue(element);
				// Unchanged text is skipped; differing text raises ValueChanging, is stored, then
				// raises ValueChanged.
				if (newValue != oldValue)
				{
					this.ValueChanging(element, oldValue, newValue);
					element.textPropertyStorage = newValue;
					// Reported after the new text has been stored.
					this.ValueChanged(element, oldValue, newValue);
				}
			}
			#endregion
		}

		/// <summary>
		/// Gets or sets Text.
		/// </summary>
		[global::System.ComponentModel.DefaultValueAttribute("")]
		[global::System.ComponentModel.Editor(typeof(global::System.ComponentModel.Design.MultilineStringEditor), typeof(global::System.Drawing.Design.UITypeEditor))]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("60801921-2cbb-4137-bfc0-6bfcb2442c58")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute(@"dratenix.Dsl.Comment/Text.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), @"dratenix.Dsl.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute(@"dratenix.Dsl.Comment/Text.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), @"dratenix.Dsl.GeneratedCode.DomainModelResx")]
		public string Text
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Direct field read.
				return this.textPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Assignment goes through the handler so edits are compared and announced.
				global::dratenix.Dsl.Comment.TextPropertyHandler.Instance.SetValue(this, value);
			}
		}

		/// <summary>
		/// Gets or sets PersistentObjectModel.
		/// </summary>
		public virtual global::dratenix.Dsl.PersistentObjectModel PersistentObjectModel
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Returns the model holding this comment through the Comment role of
				// PersistentObjectModelHasComments, or null when the comment is not attached.
				return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(this, global::dratenix.Dsl.PersistentObjectModelHasComments.CommentDomainRoleId) as global::dratenix.Dsl.PersistentObjectModel;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Assigning writes the comment's link to a model through that role rather than
				// storing the model here.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(this, global::dratenix.Dsl.PersistentObjectModelHasComments.CommentDomainRoleId, value);
			}
		}

		/// <summary>
		/// Gets Subjects.
		/// </summary>
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dratenix.Dsl.PersistentObjectBase> Subjects
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Builds a new LinkedElementCollection on each read; it is a live view over the
				// CommentsReferencePersistentObjectBases links from this comment's MyComment role,
				// so adding or removing items creates or deletes those links. There is no setter;
				// subjects change only through the collection.
				return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::dratenix.Dsl.PersistentObjectBase>(this, global::dratenix.Dsl.CommentsReferencePersistentObjectBases.MyCommentDomainRoleId);
			}
		}
		#endregion
	}
	#endregion

	#region Model class Method

	/// <summary>
	/// Domain class Method.
	/// </summary>
	[global::System.CLSCompliant(true)]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute(@"dratenix.Dsl.Method.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), @"dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute(@"dratenix.Dsl.Method.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), @"dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute(@"b537f7b0-5f4d-48b4-9cb6-2970aecfb802")]
	public class Method : global::dratenix.Dsl.NamedElement
	{
		#region Constructors and domain class stuff

		#region Domain class Id

		/// <summary>
		/// Domain Class Id for Method.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0xB537F7B0, 0x5F4D, 0x48B4, 0x9C, 0xB6, 0x29, 0x70, 0xAE, 0xCF, 0xB8, 0x02);
		#endregion
		#region Custom constructors

		/// <summary>
		/// Method constructor.
		/// </summary>
		/// <param name="store">Store where this element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public Method(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this(store != null ? store.DefaultPartition : null, propertyAssignments)
		{
		}

		/// <summary>
		/// Method constructor.
		/// </summary>
		/// <param name="partition">Partition where this element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public Method(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion
		#endregion
		#region Domain properties

		/// <summary>
		/// Gets or sets PersistentObjectBase.
		/// </summary>
		public virtual global::dratenix.Dsl.PersistentObjectBase PersistentObjectBase
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Returns the owning object found through the Method role of
				// PersistentObjectBaseHasMethods; the as cast gives null when nothing is linked.
				return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(this, global::dratenix.Dsl.PersistentObjectBaseHasMethods.MethodDomainRoleId) as global::dratenix.Dsl.PersistentObjectBase;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Writes ownership as that link, not as a field on the method.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(this, global::dratenix.Dsl.PersistentObjectBaseHasMethods.MethodDomainRoleId, value);
			}
		}
		#endregion
	}
	#endregion

	#region Model class PersistentRootObject

	/// <summary>
	/// Domain class PersistentRootObject.
	/// </summary>
	[global::System.CLSCompliant(true)]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute(@"dratenix.Dsl.PersistentRootObject.Description", typeof(global::dratenix.Dsl.dratenixDomainModel), @"dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute(@"dratenix.Dsl.PersistentRootObject.DisplayName", typeof(global::dratenix.Dsl.dratenixDomainModel), @"dratenix.Dsl.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute(@"4c61b4df-a1f0-401d-a33b-22829f55576f")]
	public class PersistentRootObject : global::dratenix.Dsl.PersistentObjectBase
	{
		#region Constructors and domain class stuff

		#region Domain class Id

		/// <summary>
		/// Domain Class Id for PersistentRootObject.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x4C61B4DF, 0xA1F0, 0x401D, 0xA3, 0x3B, 0x22, 0x82, 0x9F, 0x55, 0x57, 0x6F);
		#endregion
		#region Custom constructors

		/// <summary>
		/// PersistentRootObject constructor.
		/// </summary>
		/// <param name="store">Store where this element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public PersistentRootObject(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this(store != null ? store.DefaultPartition : null, propertyAssignments)
		{
		}

		/// <summary>
		/// PersistentRootObject constructor.
		/// </summary>
		/// <param name="partition">Partition where this element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public PersistentRootObject(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion
		#endregion
		#region Domain properties

		/// <summary>
		/// Gets or sets PersistentObjectModel.
		/// </summary>
		public virtual global::dratenix.Dsl.PersistentObjectModel PersistentObjectModel
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Returns the model linked through the PersistentRootObject role of
				// PersistentObjectModelHasPersistentRootObject, or null when none is linked.
				return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(this, global::dratenix.Dsl.PersistentObjectModelHasPersistentRootObject.PersistentRootObjectDomainRoleId) as global::dratenix.Dsl.PersistentObjectModel;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Attaches the root object to a model by writing that relationship link.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(this, global::dratenix.Dsl.PersistentObjectModelHasPersistentRootObject.PersistentRootObjectDomainRoleId, value);
			}
		}
		#endregion
	}
	#endregion
}

#pragma warning restore 1591
