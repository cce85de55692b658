using System.ComponentModel.Design;

using System.CodeDom.Compiler;
using System.Windows.Forms;
using System.CodeDom;

using Microsoft.VisualStudio.TextTemplating;
using Microsoft.VisualStudio.Modeling;

namespace dorbevo.Modelling.StateDiagrams
{
	/// <summary>
	/// This processor generates code for mapping model properties and fields to properties and fields on the template.
	/// This processor supports the &lt;#@ TAStateDiagrams processor #&gt; directive.
	/// The FileName parameter is the complete file name for the loading model file.
	/// The StateGraph parameter is the name of the model property on the template.
	/// 
	/// For example:
	/// &lt;#@ TAStateDiagrams processor="TAStateDiagramsDirectiveProcessor" FileName="Default.StateGraph" provides="StateGraph=DefaultStateGraph" #&gt;
	/// </summary>
	public sealed class TAStateDiagramsDirectiveProcessor : TAStateDiagramsDirectiveProcessorBase
	{
	}
}
