// Stand-in for the modelling SDK's design-time attributes and toolbox item: plain holders of what they were built with, written from the callers in this code.
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Microsoft.VisualStudio.Modeling.Design
{
	[AttributeUsage(AttributeTargets.All)]
	public sealed class DisplayNameResourceAttribute : Attribute
	{
		public DisplayNameResourceAttribute(string resourceKey, Type resourceOwner, string resourceBaseName) { ResourceKey = resourceKey; ResourceOwner = resourceOwner; ResourceBaseName = resourceBaseName; }
		public string ResourceKey { get; private set; }
		public Type ResourceOwner { get; private set; }
		public string ResourceBaseName { get; private set; }
	}

	[AttributeUsage(AttributeTargets.All)]
	public sealed class DescriptionResourceAttribute : Attribute
	{
		public DescriptionResourceAttribute(string resourceKey, Type resourceOwner, string resourceBaseName) { ResourceKey = resourceKey; ResourceOwner = resourceOwner; ResourceBaseName = resourceBaseName; }
		public string ResourceKey { get; private set; }
		public Type ResourceOwner { get; private set; }
		public string ResourceBaseName { get; private set; }
	}

	public class ModelingToolboxItem
	{
		public ModelingToolboxItem(string id, int position, string displayName, System.Drawing.Bitmap bitmap, string tabNameId, string tabName,
			string f1Keyword, string tooltip, ElementGroupPrototype prototype, ICollection<ToolboxItemFilterAttribute> filters)
		{
			Id = id; Position = position; DisplayName = displayName; Bitmap = bitmap; TabNameId = tabNameId; TabName = tabName;
			F1Keyword = f1Keyword; Tooltip = tooltip; Prototype = prototype; Filters = filters;
		}
		/// <summary>The filters given one by one.</summary>
		public ModelingToolboxItem(string id, int position, string displayName, System.Drawing.Bitmap bitmap, string tabNameId, string tabName,
			string f1Keyword, string tooltip, ElementGroupPrototype prototype, params ToolboxItemFilterAttribute[] filters)
			: this(id, position, displayName, bitmap, tabNameId, tabName, f1Keyword, tooltip, prototype, (ICollection<ToolboxItemFilterAttribute>)filters) { }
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
