using System.Linq;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace dorbevo.Modelling.Tests
{
	/// <summary>What the designers' tests do on a diagram as a user would: find a shape, read its text, drag a connector tool.</summary>
	static class DiagramGestures
	{
		public static T ShapeOf<T>(ModelElement element) where T : ShapeElement
		{
			return PresentationViewsSubject.GetPresentation(element).OfType<T>().Single();
		}

		public static string Text(ShapeElement shape, string decorator)
		{
			return ((TextField)ShapeElement.FindDecorator(shape.Decorators, decorator).Field).GetDisplayText(shape);
		}

		/// <summary>A drag with a connector tool from one element's shape to another's, through the action the diagram picks for the tool.</summary>
		public static bool ConnectWith(Diagram diagram, ModelingToolboxItem tool, ModelElement source, ModelElement target)
		{
			DiagramView view = diagram.ActiveDiagramView ?? new DiagramView(diagram);
			view.SelectedToolboxItem = tool;
			diagram.OnViewMouseEnter(new DiagramPointEventArgs(view.DiagramClientView));
			string warning;
			using (Transaction t = diagram.Store.TransactionManager.BeginTransaction("connect"))
			{
				bool done = ((ConnectAction)view.DiagramClientView.ActiveMouseAction).Connect(ShapeOf<NodeShape>(source), ShapeOf<NodeShape>(target), out warning);
				t.Commit();
				return done;
			}
		}
	}
}
