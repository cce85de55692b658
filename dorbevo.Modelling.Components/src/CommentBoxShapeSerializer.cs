using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;


namespace dorbevo.Modelling.Components
{
	/// <summary>
	/// Serializer for concrete domain class CommentBoxShape.  Can be used as a sample for a custom serializer
	/// that can be pointed to by a .dsl file external serializer declaration.
	/// </summary>
	public class CommentBoxShapeSerializer : CommentBoxShapeSerializerBase
    {
		
		#region Constructor
		
		/// <summary>
		/// CommentBoxShapeSerializer Constructor.
		/// </summary>
		public CommentBoxShapeSerializer()
		{
			// Intentionally empty.
		}
		#endregion
	}
}
