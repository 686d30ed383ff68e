/*
 * Clones a UI element tree by reflection. DeepClone creates a new instance of the runtime type
 * with its parameterless constructor. CopyProperties copies each readable and writable property
 * except Name and any whose name contains "Internal", and recurses into property values that are
 * elements. DeepCopyChildren clones each child of a Panel into the new panel. A property that
 * throws on get or set is skipped silently.
 */
using Windows.UI.Xaml;
using System;
using Windows.UI.Xaml.Controls;
using System.Reflection;
using System.Linq;

namespace Renrebex.Utils
{
	public static class UIElementExtensions
	{
		public static T DeepClone<T> (this T source) where T : UIElement
		{
			T result;
			
			Type sourceType = source.GetType ();
			
			result = System.Activator.CreateInstance (sourceType) as T;
			CopyProperties (source, result, sourceType);
			
			DeepCopyChildren (source, result);
			
			return result;
		}
		
		private static void DeepCopyChildren<T> (T source, T result) where T : UIElement
		{
			Panel sourcePanel = source as Panel;
			if (sourcePanel != null) 
			{
				Panel resultPanel = result as Panel;
				if (resultPanel != null)
				{
					foreach (UIElement child in sourcePanel.Children)
					{
						// Each child is cloned through DeepClone, so nested panels are copied to
						// any depth.
						var copiedChild = child.DeepClone ();
						resultPanel.Children.Add (copiedChild);
					}
				}
			}
		}
		
		private static void CopyProperties<T> (T source, T result, Type type) where T : UIElement
		{
			var props = type.GetRuntimeProperties();
			
			foreach (var prop in props)
			{
				if (prop.Name != "Name" && !prop.Name.Contains ("Internal") && prop.CanWrite && prop.CanRead)
				{
					try
					{
						object propValue = prop.GetValue (source);
						
						UIElement uiElement = propValue as UIElement;
						if (uiElement != null)
						{
							UIElement uiElementClone = uiElement.DeepClone ();
							prop.SetValue (result, uiElementClone);
						}
						else 
						{
							prop.SetValue (result, propValue);
						}
					}
					catch (Exception)
					{ }
				}
			}
		}
	}
}
