using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Validation;
using System;
using System.CodeDom.Compiler;
using Microsoft.Win32;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Resources;
using System.Windows.Forms;
namespace dorbevo.Modelling.StateDiagrams
{
	/// <summary>
	/// Enum TaskSort.
	/// </summary>
	[CLSCompliant(true)]
	public enum TaskSort
	{
		/// <summary>
		/// Regular. (Default value)
		/// </summary>
		[DescriptionResource(@"dorbevo.Modelling.StateDiagrams.TaskSort/Regular.Description", typeof(StateDiagramsDomainModel), @"dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		Regular = 0,
		/// <summary>
		/// SuperTask
		/// </summary>
		[DescriptionResource(@"dorbevo.Modelling.StateDiagrams.TaskSort/SuperTask.Description", typeof(StateDiagramsDomainModel), @"dorbevo.Modelling.StateDiagrams.GeneratedCode.DomainModelResx")]
		SuperTask = 1,
	}
}
