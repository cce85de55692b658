using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Xml.Schema;
using dorbevo.Modelling.Components;
namespace dorbevo.Modelling.Components
{
	/// <summary>
	/// Serialization behavior for the Components Designer DSL.
	/// </summary>
	public sealed class ComponentsDesignerSerializationBehavior : ComponentsDesignerSerializationBehaviorBase
	{
		#region Singleton Implementation
		/// <summary>
		/// Created lazily by Instance. The private constructor leaves that getter as the only way
		/// to obtain an instance.
		/// </summary>
		private static ComponentsDesignerSerializationBehavior instance;
		/// <summary>
		/// The singleton instance of the DomainXmlSerializationBehavior for the Components Designer DSL.
		/// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public static ComponentsDesignerSerializationBehavior Instance
		{
			get
			{
				// Creates the instance on first access and returns that same instance afterwards.
				if (instance == null)
				{
					instance = new ComponentsDesignerSerializationBehavior();
				}
				return instance;
			}
		}
		/// <summary>
		/// Private constructor; use the singleton instance.
		/// </summary>
		private ComponentsDesignerSerializationBehavior()
		{
		}
		#endregion
	}
}
