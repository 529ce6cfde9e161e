/*
 * Loads map 3 and checks that the entity, sound and GUI lookups in Map hold one entry per
 * configured name, and that the slider parts resolve to the scene's own objects.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BuildTests
{
	[Fact]
	public void mapInitializeFindsEveryNamedObjectOfTheScene()
	{
		using (var play = new Play())
		{
			play.map(3);
			Assert.Equal(Config.getEntityConfig(3).Count, Map.entityMap.Count);
			Assert.Equal(Config.getSoundConfig(3).Count, Map.soundMap.Count);
			Assert.Equal(Config.getGuiConfig().Count, Map.guiMap.Count);
			Assert.Same(GameObject.Find("slider").transform.Find("Background").gameObject, Map.get(GUI.SLIDER_BACKGROUND));
			Assert.NotNull(Map.get(GUI.SLIDER_HANDLE).GetComponent<Image>());
		}
	}
}
