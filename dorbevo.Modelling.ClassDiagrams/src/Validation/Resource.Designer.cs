namespace dorbevo.Modelling.ClassDiagrams.Validation
{
	/// <summary>
	/// The texts of the model's validation messages (Validation/Resource.resx).
	/// </summary>
	internal static class Resource
	{
		private static global::System.Resources.ResourceManager resourceMan;

		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(resourceMan, null))
				{
					resourceMan = new global::System.Resources.ResourceManager("dorbevo.Modelling.ClassDiagrams.Validation.Resource", typeof(Resource).Assembly);
				}
				return resourceMan;
			}
		}

		/// <summary>More than one type is named '{0}'.</summary>
		internal static string DuplicateTypeError { get { return ResourceManager.GetString("DuplicateTypeError"); } }

		/// <summary>The class '{0}' has an attribute without a name.</summary>
		internal static string EmptyAttributeNameError { get { return ResourceManager.GetString("EmptyAttributeNameError"); } }

		/// <summary>The attribute '{1}' of the class '{0}' has no type.</summary>
		internal static string MissingAttributeTypeWarning { get { return ResourceManager.GetString("MissingAttributeTypeWarning"); } }

		/// <summary>The {0} relations form a loop at '{1}'.</summary>
		internal static string ValidationNoLoop { get { return ResourceManager.GetString("ValidationNoLoop"); } }
	}
}
