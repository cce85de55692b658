// Stand-in for the modelling SDK's design-time attributes (plain attributes) and toolbox item (a plain holder of what it was built with), written from the callers in this code.
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Microsoft.VisualStudio.Modeling.Design
{
	[AttributeUsage(AttributeTargets.All)]
	public sealed class DisplayNameResourceAttribute : Attribute
	{
		public DisplayNameResourceAttribute(string resourceKey, Type resourceOwner, string resourceBaseName) { }
	}

	[AttributeUsage(AttributeTargets.All)]
	public sealed class DescriptionResourceAttribute : Attribute
	{
		public DescriptionResourceAttribute(string resourceKey, Type resourceOwner, string resourceBaseName) { }
	}

	public class ModelingToolboxItem
	{
		public ModelingToolboxItem(string id, int position, string displayName, System.Drawing.Bitmap bitmap, string tabNameId, string tabName,
			string f1Keyword, string tooltip, ElementGroupPrototype prototype, params ToolboxItemFilterAttribute[] filters)
		{
			Id = id; Position = position; DisplayName = displayName; Bitmap = bitmap; TabNameId = tabNameId; TabName = tabName;
			F1Keyword = f1Keyword; Tooltip = tooltip; Prototype = prototype; Filters = filters;
		}
		public string Id { get; private set; }
		public int Position { get; private set; }
		public string DisplayName { get; private set; }
		public System.Drawing.Bitmap Bitmap { get; private set; }
		public string TabNameId { get; private set; }
		public string TabName { get; private set; }
		public string F1Keyword { get; private set; }
		public string Tooltip { get; private set; }
		public ElementGroupPrototype Prototype { get; private set; }
		public ICollection<ToolboxItemFilterAttribute> Filters { get; private set; }
	}
}
