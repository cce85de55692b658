// Stand-in for the modelling SDK's design-time attributes (plain attributes) and toolbox item (a plain holder of its display name, prototype and filters), written from the callers in this code.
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
			DisplayName = displayName; Prototype = prototype; Filters = filters;
		}
		public string DisplayName { get; private set; }
		public ElementGroupPrototype Prototype { get; private set; }
		public ICollection<ToolboxItemFilterAttribute> Filters { get; private set; }
	}
}
