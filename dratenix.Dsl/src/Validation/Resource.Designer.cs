namespace dratenix.Dsl.Validation {
	using System;
	
	
	/// <summary>
	///   A strongly-typed resource class, for looking up localized strings, etc.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
	internal class Resource {
		
		private static global::System.Resources.ResourceManager resourceMan;
		
		private static global::System.Globalization.CultureInfo resourceCulture;
		
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		internal Resource() {
		}
		
		/// <summary>
		///   Returns the cached ResourceManager instance used by this class.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager {
			get {
				if (object.ReferenceEquals(resourceMan, null)) {
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("dratenix.Dsl.Validation.Resource", typeof(Resource).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}
		
		/// <summary>
		///   Overrides the current thread's CurrentUICulture property for all
		///   resource lookups using this strongly typed resource class.
		/// </summary>
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture {
			get {
				return resourceCulture;
			}
			set {
				resourceCulture = value;
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to The class '{0}' has more than one property named '{1}'..
		/// </summary>
		internal static string DuplicateAttributeError {
			get {
				return ResourceManager.GetString("DuplicateAttributeError", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to The name '{0}' is used more than once for a property or role name of the class '{1}'..
		/// </summary>
		internal static string DuplicateRoleEndNameError {
			get {
				return ResourceManager.GetString("DuplicateRoleEndNameError", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to More than one class is named '{0}'..
		/// </summary>
		internal static string DuplicateTypeError {
			get {
				return ResourceManager.GetString("DuplicateTypeError", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to More than one relation is named '{0}'..
		/// </summary>
		internal static string DupllicateRelationNameError {
			get {
				return ResourceManager.GetString("DupllicateRelationNameError", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to The class '{0}' has a property without a name..
		/// </summary>
		internal static string EmptyAttributeNameError {
			get {
				return ResourceManager.GetString("EmptyAttributeNameError", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to A class must have a name..
		/// </summary>
		internal static string EmptyTypeNameError {
			get {
				return ResourceManager.GetString("EmptyTypeNameError", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to The property '{1}' of the class '{0}' has no type..
		/// </summary>
		internal static string MissingAttributeTypeWarning {
			get {
				return ResourceManager.GetString("MissingAttributeTypeWarning", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to The class '{0}' has a method and a property both named '{1}'..
		/// </summary>
		internal static string OperationAndAttributeHaveSameNameError {
			get {
				return ResourceManager.GetString("OperationAndAttributeHaveSameNameError", resourceCulture);
			}
		}
		
		/// <summary>
		///   Looks up a localized string similar to The {0} relations form a loop at '{1}'..
		/// </summary>
		internal static string ValidationNoLoop {
			get {
				return ResourceManager.GetString("ValidationNoLoop", resourceCulture);
			}
		}
	}
}
