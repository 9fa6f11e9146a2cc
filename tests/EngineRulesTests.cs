/*
 * Each fact runs from the main menu that GameTest's constructor starts afresh, drives frames
 * through Run, and checks singletons, registries, menus, ads and controllers through their public
 * state. Output catches what the code logs during an action, so regular expressions can count
 * calls such as hide(), show() and remove() in the log.
 */
using System.Text.RegularExpressions;
using CraftGame;
using EVRIVIK;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules of the project's own base classes, blocks, menus, ads and controllers, in the example's
/// main menu.
/// </summary>
public class EngineRulesTests : GameTest
{
	[Fact]
	public void PersistentSingletonsOutliveALevelLoadAndOthersAreForgotten()
	{
		SceneManager sceneManager = MonoSingletonPersistent<SceneManager>.GetInstance();
		InterstitialAd interstitial = InterstitialAd.Instance;
		// There is no block manager until GetInstance makes one, named after its type; after the
		// reload it is gone again, while the persistent ones come back as the same objects.
		Assert.True(MonoSingleton<CBlockManager>.IsNull);
		Assert.Equal("CBlockManager", MonoSingleton<CBlockManager>.GetInstance().gameObject.name);

		Application.LoadLevel(0);
		Run("frames 2");

		Assert.Same(sceneManager, MonoSingletonPersistent<SceneManager>.GetInstance());
		Assert.Same(interstitial, InterstitialAd.Instance);
		// Single checks that the reload did not leave a second copy of the ad objects.
		Assert.Single(Object.FindObjectsOfType(typeof(InterstitialAd)));
		Assert.Single(Object.FindObjectsOfType(typeof(AdController)));
		Assert.True(MonoSingleton<CBlockManager>.IsNull);
	}

	[Fact]
	public void BlockFacesTakeTheirTilesAsTheUVTypeSays()
	{
		// Tile (3, 2) in sixteenths of the texture gives 3 × 0.0625 = 0.1875 and 2 × 0.0625 =
		// 0.125; next and third are the tiles at 4/16 and 5/16, and 0.375 is the tile at 6/16.
		Vector2 tile = new Vector2(0.1875f, 0.125f);
		Vector2 next = new Vector2(0.25f, 0.125f);
		Vector2 third = new Vector2(0.3125f, 0.125f);
		Vector2[] six = new CBlockBase("a", 1, false, false, EBlockCategory.Normal, EUVType.six, new Vector2(3, 2)).GetUVCoortinates();
		Vector2[] fourTwo = new CBlockBase("b", 1, false, false, EBlockCategory.Normal, EUVType.four_two, new Vector2(3, 2)).GetUVCoortinates();
		Vector2[] fourTopBottom = new CBlockBase("c", 1, false, false, EBlockCategory.Normal, EUVType.four_top_bottom, new Vector2(3, 2)).GetUVCoortinates();
		Vector2[] threeFront = new CBlockBase("d", 1, false, false, EBlockCategory.Normal, EUVType.three_top_bottom_front, new Vector2(3, 2)).GetUVCoortinates();

		Assert.Equal(new[] { tile, tile, tile, tile, tile, tile }, six);
		Assert.Equal(new[] { tile, tile, tile, tile, next, next }, fourTwo);
		Assert.Equal(new[] { tile, tile, tile, tile, next, third }, fourTopBottom);
		Assert.Equal(new[] { new Vector2(0.375f, 0.125f), tile, tile, tile, next, third }, threeFront);
	}

	[Fact]
	public void OpeningAMenuStopsTimeAndClosingItRestoresTheDefault()
	{
		MainMenuScript menus = GameObject.Find("MainMenu").GetComponent<MainMenuScript>();

		// Opening a menu stops time; the main menu object stays findable while the other menu
		// shows.
		menus.SetActiveMenu("loadMenu");
		Assert.True(menus.IsActiveMenus());
		Assert.Equal(0f, Time.timeScale);
		Assert.NotNull(GameObject.Find("mainMenu"));

		menus.CloseActualMenu();
		Assert.False(menus.IsActiveMenus());
		Assert.Equal(1f, Time.timeScale);
		Assert.Null(GameObject.Find("loadMenu"));
		// The name stays taken after the menu closes, so a second CreateMenu with it throws.
		Assert.Throws<System.ArgumentException>(() => menus.CreateMenu("loadMenu", new GameObject("again")));

		menus.SetActiveMenu("newWorldMenu");
		menus.LoadScene("CraftGame");
		Assert.False(menus.IsActiveMenus());
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void ScoreKeepsItsRecordAndRegistriesKeepOneObjectAName()
	{
		GameManager registry = new GameObject("registry").AddComponent<GameManager>();
		// The record keeps the higher score, 5, while the actual score is the last one set, 3;
		// once PlayerPrefs are cleared the record reads 3.
		registry.SetScore(5);
		registry.SetScore(3);
		Assert.Equal(5, registry.GetRecordScore());
		Assert.Equal(3, registry.GetActualScore());
		PlayerPrefs.DeleteAll();
		Assert.Equal(3, registry.GetRecordScore());

		GameObject prefab = new GameObject("prefab");
		prefab.AddComponent<Rotate>();
		// A second object under the same name destroys the first, which then equals null, and the
		// name gives the newer one.
		GameObject first = registry.InstantiateGameObject("enemy", prefab);
		Rotate second = registry.InstantiateGameObject<Rotate>("enemy", prefab);
		Assert.True(first == null);
		Assert.Same(second.gameObject, registry.GetGameObject("enemy"));
		Assert.Null(registry.GetGameObject("none"));

		GameObject bullet = registry.InstantiateGameObjectOfList("bullets", prefab);
		registry.InstantiateGameObjectOfList("bullets", prefab);
		registry.DestroyGameObjectOfList("bullets", bullet);
		// Removing from an unknown list leaves the object alive.
		registry.DestroyGameObjectOfList("unknown", prefab);
		Assert.Single(registry.GetGameObjectOfListToArray("bullets"));
		Assert.True(bullet == null);
		Assert.False(prefab == null);
	}

	[Fact]
	public void AdControllerKeepsEachAdOnceAndShowsOrHidesThemAll()
	{
		AdController controller = AdController.Instance;
		int count = controller.AdList.Count;
		// ForceAdMob logs a remove() yet leaves the number of ads unchanged.
		Assert.Contains("remove()", Output(Get<AdSpace>("Banner").ForceAdMob));
		Assert.Equal(count, controller.AdList.Count);
		AdMobAd ad = new AdMobAd(AdType.AUTO);
		controller.AddAd(ad);
		// The constructor alone registers an ad (the two built below are removed without AddAd),
		// so adding it again and adding null leave the count at count + 1.
		controller.AddAd(null);
		Assert.Equal(count + 1, controller.AdList.Count);

		string log = Output(() => controller.AllAdsVisible = false);
		Assert.False(controller.AllAdsVisible);
		Assert.Equal(count + 1, Regex.Matches(log, @"hide\(\)").Count);
		controller.AllAdsVisible = true;
		Assert.True(controller.AllAdsVisible);

		controller._adsEnabled = false;
		Assert.DoesNotContain("show()", Output(ad.Show));
		ad.Destroy();
		Assert.DoesNotContain(ad, controller.AdList);

		new AdMobAd(AdType.AUTO);
		new AdMobAd(AdType.AUTO);
		// After ad was destroyed the list holds count again; the two new ads make count + 2
		// remove() lines, and the list ends empty.
		Assert.Equal(count + 2, Regex.Matches(Output(controller.RemoveAllAds), @"remove\(\)").Count);
		Assert.Empty(controller.AdList);
	}

	[Fact]
	public void InterstitialShowsOnceAPeriodAndNotWhileAdsAreOff()
	{
		// Starting logs the failed interstitial load, as loading never finds an ad here.
		Assert.Contains("Chartboost:didFailToLoadInterstitial: NoAdFound", Output(Play.Start));
		InterstitialAd.iCanStartInterest = true;
		// The first Show uses up the flag, so the second shows nothing.
		string log = Output(() => { InterstitialAd.Show(); InterstitialAd.Show(); });
		Assert.Single(Regex.Matches(log, @"AdMobInterstitial\.show\(\)"));

		InterstitialAd.iCanStartInterest = true;
		AdController.Instance._adsEnabled = false;
		Assert.DoesNotContain("show()", Output(InterstitialAd.Show));
		// With ads off, Show neither shows nor uses up the flag.
		Assert.True(InterstitialAd.iCanStartInterest);
	}

	[Fact]
	public void PlayerControllerWalksAndTurnsOnAChunk()
	{
		Generate(0);
		GameObject body = new GameObject("body");
		body.transform.position = new Vector3(24.5f, 14, 23.5f);
		body.AddComponent<CharacterController>();
		PlayerController controller = body.AddComponent<PlayerController>();
		controller.speed = 5;
		controller.gravity = 20;
		Run("frames 30");
		// The body settles with its centre 1 above the chunk surface at y 10.
		Assert.Equal(11, body.transform.position.y, 3);

		// One frame of Mouse X turns the body so that forward becomes +x; 10 frames at speed 5
		// then move it 1 unit, from x 24.5 to 25.5, with z unchanged.
		Input.axes["Mouse X"] = 6;
		Run("frames 1");
		Input.axes["Mouse X"] = 0;
		Input.axes["Vertical"] = 1;
		Run("frames 10");

		Assert.Equal(25.5f, body.transform.position.x, 3);
		Assert.Equal(23.5f, body.transform.position.z, 3);
		Assert.Equal(11, body.transform.position.y, 3);
	}

	[Fact]
	public void RotateTurns100DegreesASecond()
	{
		Rotate spinner = new GameObject("spinner").AddComponent<Rotate>();
		Run("frames 50");
		// 50 frames give 100 degrees, so each frame counts as 0.02 s here.
		Assert.Equal(100, spinner.transform.eulerAngles.y, 1);
	}

	[Fact]
	public void ConfigDebugLoadsItsAssetOnce()
	{
		Assert.NotNull(CConfigDebug.Instance);
		Assert.False(CConfigDebug.Instance.debug);
		// Instance and Asset are the same object, so the asset is loaded once.
		Assert.Same(CConfigDebug.Instance, CConfigDebug.Asset);
	}
}
