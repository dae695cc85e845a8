// The two scenes of the game, built from the project's scripts with the example's own inspector
// values: scene 0 "Start", the menu, and scene 1 "Monster Run", the run that PlayGame loads.
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Scene 0: every button is a child of MainPanel. The info, credits and shop panels are
	/// top-level and start inactive, so hiding MainPanel leaves them alone.
	/// </summary>
	public static void Menu()
	{
		var main = Obj("MainPanel");
		var play = Obj("Play", main);
		play.AddComponent<PlayGame>();
		var options = Obj("Options", main);
		var login = Obj("Login", main);
		var signIn = login.AddComponent<Login>();
		signIn.sin = new Sprite { name = "SignIn" };
		signIn.sout = new Sprite { name = "SignOut" };
		login.AddComponent<SpriteRenderer>();
		Obj("Leaderboards", main).AddComponent<GPSManager>().a = 1;
		Obj("Achievements", main).AddComponent<GPSManager>().a = 2;
		var shop = Obj("Shop", main);

		var infoPanel = Obj("InfoPanel", active: false);
		var creditsPanel = Obj("CreditsPanel", active: false);
		Label(creditsPanel, "CREDITS");
		var info = options.AddComponent<Info>();
		info.Shop = shop;
		info.Play = play;
		info.Login = login;
		info.Menu = infoPanel;
		info.Credits = creditsPanel;
		var credits = Obj("Credits", infoPanel).AddComponent<Credits>();
		credits.menu = infoPanel;
		credits.credits = creditsPanel;
		var close = Obj("Close", infoPanel).AddComponent<CloseMenu>();
		close.Play = play;
		close.Shop = shop;
		close.Menu = infoPanel;
		close.Options = options;
		close.Login = login;

		var shopPanel = Obj("ShopPanel", active: false);
		// Tab gives a MenuTitles the panel to select and the other panels. Here Shop selects
		// ShopPanel with MainPanel as the other, and Back does the reverse.
		Tab(shop, shopPanel, main);
		Tab(Obj("Back", shopPanel), main, shopPanel);
		var starsText = Obj("StarsText", shopPanel);
		// One shared star label: each character tile gets this object and each item gets its
		// GUIText, so Scaled must run before Item.
		Scaled(starsText, "");
		var charactersPanel = Obj("CharactersPanel", shopPanel);
		// Items start hidden inside ShopPanel, which is shown, so the characters tab is the one
		// seen on opening.
		var itemsPanel = Obj("ItemsPanel", shopPanel, active: false);
		Tab(Obj("CharactersTab", shopPanel), charactersPanel, itemsPanel);
		Tab(Obj("ItemsTab", shopPanel), itemsPanel, charactersPanel);
		// Ten tiles with ids 0 to 9, as many as the character prefabs Game builds.
		for (int i = 0; i < 10; i++)
		{
			var tile = Obj("Character" + i, charactersPanel);
			tile.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "Character" + i };
			var character = tile.AddComponent<CharactersMenu>();
			character.id = i;
			character.Startext = starsText;
			character.usedtext = Obj("Used", tile);
			Label(character.usedtext, "USED");
			character.buy = Obj("Buy", tile);
			Label(character.buy, "");
		}
		// Items 1 and 2 cost 30 and 20 stars, so Stars=50 buys both down to 0; Game gives its two
		// offers the same item numbers.
		Item(Obj("Life", itemsPanel), 1, 30, starsText);
		Item(Obj("Doubler", itemsPanel), 2, 20, starsText);
	}

	/// <summary>
	/// Scene 1: most objects carry a tag, which lets Engine.Find and the touch command reach them
	/// by tag, as with the spawned clone by Player.
	/// </summary>
	public static void Game()
	{
		var sky = Obj("Sky", tag: "Sky");
		sky.AddComponent<ScrollBg>().speed = 0.1f;
		sky.AddComponent<Renderer>();
		var game = Obj("GameController", tag: "GameController").AddComponent<GameController>();
		game.StarText = Scaled(Obj("StarText"), "");
		game.RestartText = Scaled(Obj("RestartText"), "TAP OR PRESS R TO RESTART");
		game.DistanceText = Scaled(Obj("DistanceText"), "");
		game.HSText = Scaled(Obj("HSText"), "");
		game.TotalStars = Scaled(Obj("TotalStars"), "");
		game.exlife = Offer("ExtraLife", 1);
		game.dobstar = Offer("Doubler", 2);
		game.characters = new GameObject[10];
		for (int i = 0; i < 10; i++)
		{
			// A prefab: out of the scene until GameController instantiates it.
			var prefab = new GameObject("Character" + i, "Player");
			// The constructor registered it in Engine.objects. Removing it keeps it out of Find,
			// Update and Show, and its scripts wake only in a clone made by Instantiate.
			Engine.objects.Remove(prefab);
			prefab.AddComponent<Movement>().jumpForce = 300;
			prefab.AddComponent<Animator>();
			prefab.AddComponent<Rigidbody2D>();
			prefab.AddComponent<Collider2D>();
			game.characters[i] = prefab;
		}

		Obj("JumpButton", tag: "JumpManager").AddComponent<JumpManager>();
		var pauseMenu = Obj("PauseMenu");
		Obj("PauseButton", tag: "Pause").AddComponent<Pause>().pauseobj = pauseMenu;
		Obj("Home", pauseMenu).AddComponent<Escape>();

		// Ground alone is solid, so Player touching it is a collision; every other Body is a
		// trigger.
		Body(Obj("Ground", tag: "Ground"), false);
		Body(Obj("ProbeUp"), true).AddComponent<CheckTerrainUp>();
		Body(Obj("ProbeDown"), true).AddComponent<CheckTerrainDown>();
		Body(Obj("Cleaner", tag: "Destroyer"), true).AddComponent<DestroyByContact>();
		Body(Obj("Star", tag: "Star"), true).AddComponent<DestroyStars>();
		Body(Obj("BigStar", tag: "Star2"), true);
		Body(Obj("Rock", tag: "Hit"), true);
		// Block hangs under Chunk, so once Chunk is removed or hidden, Find no longer reaches
		// Block either.
		Body(Obj("Block", Obj("Chunk"), "Hit"), true);
	}

	static GameObject Obj(string name, GameObject parent = null, string tag = "Untagged", bool active = true)
	{
		var g = new GameObject(name, tag, parent);
		// During a scene build, Engine.Load's loading flag makes SetActive(true) wake nothing;
		// Load wakes every object once the build ends.
		g.SetActive(active);
		return g;
	}

	static GUIText Label(GameObject g, string text)
	{
		var label = g.AddComponent<GUIText>();
		label.text = text;
		return label;
	}

	static GUIText Scaled(GameObject g, string text)
	{
		// Base size 24; with Screen.height at 720 the tests expect fontSize 24 * 720 / 480 = 36.
		g.AddComponent<PositionText>().size = 24;
		return Label(g, text);
	}

	static void Tab(GameObject button, GameObject select, params GameObject[] others)
	{
		var tab = button.AddComponent<MenuTitles>();
		tab.select = select;
		tab.others = others;
	}

	static void Item(GameObject g, int item, int price, GameObject starsText)
	{
		var shopItem = g.AddComponent<Items>();
		shopItem.item = item;
		shopItem.price = price;
		// The count label sits on the item object itself, so Get<GUIText>("Life") reads it.
		shopItem.have = Label(g, "");
		shopItem.starText = starsText.GetComponent<GUIText>();
	}

	static GameObject Offer(string name, int item)
	{
		var g = Obj(name, active: false);
		var offer = g.AddComponent<ItemManager>();
		offer.item = item;
		offer.have = Label(g, "");
		return g;
	}

	static GameObject Body(GameObject g, bool trigger)
	{
		g.AddComponent<Collider2D>().isTrigger = trigger;
		return g;
	}
}
