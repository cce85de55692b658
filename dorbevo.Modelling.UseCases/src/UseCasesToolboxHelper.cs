namespace dorbevo.Modelling.UseCases
{
	using System;

	/// <summary>
	/// Provides a helper for adding tools to the Visual Studio Toolbox.
	/// </summary>
	public class UseCasesToolboxHelper : UseCasesToolboxHelperBase
	{
		/// <summary>
		/// Initializes a UseCasesToolboxHelper instance.
		/// </summary>
		/// <param name="serviceProvider">IServiceProvider used to construct stores for creating toolbox items.</param>
		public UseCasesToolboxHelper(IServiceProvider serviceProvider)
			: base(serviceProvider)
		{
		}
	}
}
