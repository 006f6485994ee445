// GameScene's interface: the UI root, UserInterface with its screens (title, levels, garage, game) and its shared panels.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Builds the UI under the UI root, then fills each screen. The HUD is added to the game screen
	/// before IntroPanel because the intro's OK button calls it. The game world is built inside
	/// GameHudScreen, last, because it needs the HUD's driving controls.
	/// </summary>
	static void GameScene()
	{
		Managers();
		GameObject root = UIRoot();
		GameObject uiObject = Obj("UserInterface", root);
		UserInterface ui = Add<UserInterface>(uiObject);
		Add<AudioListener>(uiObject);
		// The four screen objects are created before ui.screens, which only pairs each one with a
		// name.
		GameObject title = Obj("title", uiObject, 0, 0, 0, false), levels = Obj("levels", uiObject, 0, 0, 0, false);
		GameObject garage = Obj("garage", uiObject, 0, 0, 0, false), game = Obj("game", uiObject, 0, 0, 0, false);
		// These names match the ones the Navigate buttons below pass: "title" and "levels".
		ui.screens = new[] { Screen("title", title), Screen("levels", levels), Screen("garage", garage), Screen("game", game) };
		GameHud hud = Add<GameHud>(game);
		// Both shared panels are parented to the UserInterface object, not to any screen, so every
		// screen can open them.
		ui.introPanel = IntroPanel(uiObject, ui, hud);
		ui.storePanel = StorePanel(uiObject, ui);
		ui.failedTransaction = Panel("FailedTransactionPanel", uiObject);
		Add<PurchaseFailed>(ui.failedTransaction);
		// The failure panel gets its component and message here; its close button is wired below
		// to the UserInterface rather than to PurchaseFailed.
		Label("FailedLabel", ui.failedTransaction, "The purchase was not completed.");
		// PurchaseFailed.clickCancel destroys the panel, which UserInterface still holds: closing pops it instead.
		Button("FailedCloseButton", ui.failedTransaction, 0, -150, ui.backToPanel);
		GameObject transition = Obj("TransitionAnim", uiObject, 0, 0, 0, false);
		ui.transition = Add<TransitionAnim>(transition);
		// The transition's two sprites sit under the TransitionAnim object, and each is stored on
		// TransitionAnim.
		ui.transition.backGameObject = Fade(Sprite("TransitionBack", transition, "black").gameObject, 0.3f);
		ui.transition.titleGameObject = Fade(Sprite("TransitionTitle", transition, "title").gameObject, 0.3f);

		TitleScreen(title, ui);
		LevelsScreen(levels, ui);
		GarageScreen(garage, ui);
		// The null parent makes GameContainer a root of its own, outside the UI root. The HUD
		// keeps it, and GameWorld builds the car, levels and cameras inside it.
		GameObject container = Obj("GameContainer", null, 0, 0, 0, false);
		GameHudScreen(game, ui, hud, container);
	}

	static UserInterface.ScreenInterfaceClass Screen(string name, GameObject screen)
	{
		return new UserInterface.ScreenInterfaceClass { name = name, screenObject = screen };
	}

	static GameObject IntroPanel(GameObject parent, UserInterface ui, GameHud hud)
	{
		GameObject panel = Panel("IntroPanel", parent);
		IntroPanel intro = Add<IntroPanel>(panel);
		intro.avatar = Sprite("Avatar", panel, "Avatar1", -400, 0);
		intro.titleLabel = Label("IntroTitleLabel", panel, "", 0, 150);
		intro.textLabel = Label("IntroTextLabel", panel, "", 0, 0);
		// The OK button first returns to the previous panel. It then starts the game only while
		// the HUD is active in the hierarchy, meaning the game screen is showing; opened anywhere
		// else, it only closes.
		Button("IntroOkButton", panel, 300, -200, () => {
			ui.backToPanel();
			if (hud.gameObject.activeInHierarchy)
				hud.startGame();
		});
		return panel;
	}

	static GameObject StorePanel(GameObject parent, UserInterface ui)
	{
		GameObject panel = Panel("StorePanel", parent);
		StoreCurrency store = Add<StoreCurrency>(panel);
		Add<StorePanel>(panel);
		// The array is sized before the loop so each button's ItemButtonStore can be stored by
		// index.
		store.currencyButtons = new ItemButtonStore[5];
		for (int i = 0; i < 5; i++) {
			// Five buttons 200 apart: x = -400, -200, 0, 200, 400.
			UIButton button = Button("StoreItem" + i, panel, -400 + 200 * i, 0);
			ItemButtonStore item = store.currencyButtons[i] = Add<ItemButtonStore>(button.gameObject);
			item.currencyLabel = Label("Diamonds", button.gameObject, "", 0, 40);
			item.localPriceLabel = Label("Price", button.gameObject, "", 0, -40);
			// item is declared inside the loop, so each lambda captures its own button's item and
			// not the last one.
			EventDelegate.Add(button.onClick, () => store.clickItemButtonStore(item));
		}
		store.removeAdsLabel = Label("RemoveAdsLabel", panel, "Any purchase removes the ads", 0, -150).gameObject;
		store.adsLockedSprite = Sprite("AdsLockedSprite", panel, "ads_locked", -400, 0).gameObject;
		Currency("CurrencyPanel", panel, 0, 250);
		// The skip-ads button buys the second currency item, index 1, through the same method as
		// the store buttons.
		Add<SkipAdsButton>(Button("SkipAdsButton", panel, 0, -250, () => store.clickItemButtonStore(store.currencyButtons[1])).gameObject);
		// The store opens from a screen's base panel (the title's menu, the garage, the hit-continue panel): closing returns there.
		Button("StoreCloseButton", panel, 500, 300, ui.backToStart);
		return panel;
	}

	static void Currency(string name, GameObject parent, float x, float y)
	{
		GameObject go = Sprite(name, parent, "diamond", x, y).gameObject;
		// The label starts at "0", 60 units to the right of the diamond sprite.
		Add<CurrencyPanel>(go).coinsLabel = Label(name + "Label", go, "0", 60, 0);
	}

	static void TitleScreen(GameObject title, UserInterface ui)
	{
		GameObject menu = Panel("MenuPanel", title);
		Add<Titlescreen>(title).menuPanel = menu;
		// The background is stretched against a 1024 by 768 reference rectangle, once only.
		ScaleStretch background = Add<ScaleStretch>(Sprite("Background", menu, "background").gameObject);
		background.panelRect = new Vector2(1024, 768);
		background.runOnlyOnce = true;
		GameObject logo = Fade(Sprite("Logo", menu, "logo", 0, 200).gameObject, 1f);
		// The tween list registers the logo under the name "logo", and the logo button plays that
		// same name forward.
		Add<TweenList>(logo).localTweens = new[] { new TweenList.CustomNguiTween { name = "logo", tweens = new[] { logo } } };
		Add<LogoButton>(Button("LogoButton", menu, 0, 200, () => TweenManger.Instance.playForward("logo")).gameObject);
		Navigate("PlayButton", menu, 0, 0, "levels");
		// The settings and credits panels are made before the buttons that open them, because the
		// lambdas capture them.
		GameObject settings = SettingsPanel(title, ui), credits = CreditsPanel(title, ui);
		Button("SettingsButton", menu, -300, -250, () => ui.goToPanel(settings));
		// The lambda reads ui.storePanel when clicked, not when built.
		Button("StoreButton", menu, -100, -250, () => ui.goToPanel(ui.storePanel));
		Button("CreditsButton", menu, 100, -250, () => ui.goToPanel(credits));
		// Each MoreGamesButton gets a zone value naming the place it sits in: title, garage, fail,
		// complete or tutorial.
		Add<MoreGamesButton>(Button("MoreGamesButton", menu, 300, -250).gameObject).zone = MoreGamesButton.mZones.titleScreen;
		GameObject cobrand = Button("CobrandButton", menu, 500, 300).gameObject;
		Add<CobrandButton>(cobrand);
		// The cobrand button stays visible on the web build.
		Add<ButtonHidePlatform>(cobrand).hideOnWeb = false;
	}

	static GameObject SettingsPanel(GameObject parent, UserInterface ui)
	{
		GameObject panel = Panel("SettingsPanel", parent);
		Settings settings = Add<Settings>(panel);
		// The toggles call back into the same Settings component that stores them.
		settings.musicToggle = Toggle("MusicToggle", panel, -150, 150, () => settings.updateMusic());
		settings.soundToggle = Toggle("SoundToggle", panel, 150, 150, () => settings.updateSound());
		// A widget only: nothing in the game takes the knob's message.
		UICustomKnob knob = Add<UICustomKnob>(Sprite("Knob", panel, "knob_base", 0, 0).gameObject);
		knob.knobSprite = Sprite("KnobSprite", knob.gameObject, "knob");
		knob.circularBar = Sprite("KnobBar", knob.gameObject, "knob_bar");
		Button("ResetProgressButton", panel, -150, -150, settings.resetProgress);
		// The restore-purchases button is wired to Settings.resetTransactions.
		Button("RestorePurchasesButton", panel, 150, -150, settings.resetTransactions);
		Button("SettingsCloseButton", panel, 500, 300, ui.backToPanel);
		return panel;
	}

	static GameObject CreditsPanel(GameObject parent, UserInterface ui)
	{
		GameObject panel = Panel("CreditsPanel", parent);
		Credits credits = Add<Credits>(panel);
		Add<CreditsPanel>(panel);
		GameObject view = Obj("ScrollView", panel);
		Add<UIPanel>(view);
		Add<UIScrollView>(view);
		ScrollControl scroll = Add<ScrollControl>(view);
		GameObject table = Obj("Table", view, 0, 200);
		// A one-column table, so its entries stack in a single column; each is created at (0, 0)
		// within it.
		credits.table = Add<UITable>(table);
		credits.table.columns = 1;
		Label("CreditsText", table, "A parking game. Code, art and sound by the studio.");
		// The loop count comes from Credits' own gameUrls array. Each entry gets a new button
		// object, and the per-iteration game variable lets each button pass its own object to
		// gameClick.
		for (int i = 0; i < credits.gameUrls.Length; i++) {
			GameObject game = credits.gameUrls[i].gameObject = Button("Game" + i + "Button", table, 0, 0).gameObject;
			EventDelegate.Add(game.GetComponent<UIButton>().onClick, () => credits.gameClick(game));
		}
		Button("StudioLogoButton", table, 0, 0, credits.logoClick);
		Button("FacebookButton", table, 0, 0, credits.facebookClick);
		Add<ButtonGotoUrl>(Button("WebsiteButton", table, 0, 0).gameObject).url = "http://www.studio.example";
		Add<ButtonSimpleUrl>(Button("PrivacyButton", table, 0, 0).gameObject).url = "http://www.studio.example/privacy";
		Add<MoreGamesButtonPlatform>(Button("CreditsMoreGamesButton", table, 0, 0).gameObject);
		Button("ScrollUpButton", panel, 500, 100, scroll.scrollUp);
		Button("ScrollDownButton", panel, 500, -100, scroll.scrollDown);
		Button("CreditsCloseButton", panel, 500, 300, ui.backToPanel);
		return panel;
	}

	static void LevelsScreen(GameObject levels, UserInterface ui)
	{
		GameObject panel = Panel("LevelsPanel", levels);
		// The levels screen reuses Titlescreen, with its own panel as the menu panel.
		Add<Titlescreen>(levels).menuPanel = panel;
		LevelSelect select = Add<LevelSelect>(levels);
		select.packLabel = Label("PackLabel", panel, "CHAPTER: 1", 0, 300);
		// The table's elements are saved in the scene (DynamicTable refreshes in the editor), each button wired to its own LevelButton.
		GameObject table = select.levelsTween = Obj("Levels", panel, -400, 150);
		Add<UIWidget>(table);
		Fade(table, 0.25f, 1, 0);
		Add<UITable>(table).columns = 5;
		select.levels = Add<DynamicTable>(table);
		select.levels.number = DataManager.LEVELS_PER_PACK;
		for (int i = 0; i < DataManager.LEVELS_PER_PACK; i++) {
			// Five per row, 200 apart: element07 has column 2 and row 1, so it sits at (400,
			// -200). The two-digit name gives "element07".
			GameObject element = Obj("element" + i.ToString("00"), table, 200 * (i % 5), -200 * (i / 5));
			Add<UISprite>(element).spriteName = "level";
			UIButton button = Add<UIButton>(element);
			Add<ButtonSound>(element);
			LevelButton level = Add<LevelButton>(element);
			// level is declared inside the loop, so each button selects its own LevelButton.
			EventDelegate.Add(button.onClick, () => select.clickLevel(level));
			level.activeObject = Obj("Unlocked", element);
			// Two locked looks, an ad lock and a plain lock, kept as separate inactive objects.
			level.inactiveObject = Sprite("AdLock", element, "lock_ad").gameObject;
			level.inactiveObject2 = Sprite("Lock", element, "lock").gameObject;
			level.label = Label("Label", element, "", 0, 40);
			level.stars = new GameObject[3];
			for (int j = 0; j < 3; j++)
				level.stars[j] = Sprite("Star" + j, level.activeObject, "star", -40 + 40 * j, -40).gameObject;
			string[] types = { "Money", "Package", "Chase" };
			level.icons = new GameObject[3];
			for (int j = 0; j < 3; j++)
				level.icons[j] = Sprite(types[j] + "Icon", element, "icon_" + types[j].ToLower(), 50, 50).gameObject;
			select.levels.elementsList.Add(element);
		}
		// elementsList[0] needs LEVELS_PER_PACK to be at least 1; with none, this index throws.
		select.levels.element = select.levels.elementsList[0];
		select.panelNext = Button("NextChapterButton", panel, 550, 0, select.clickNextPanel);
		select.panelPrev = Button("PrevChapterButton", panel, -550, 0, select.clickPrevPanel);
		Button("UnlockAllButton", panel, 400, -300, select.clickUnlock);
		Navigate("BackButton", panel, -550, 300, "title");
		StateButton badge = Add<StateButton>(Obj("ChapterBadge", panel, 550, 300));
		badge.activeObject = Sprite("BadgeOn", badge.gameObject, "badge_on").gameObject;
		// The scene holds only the look that isActive names.
		badge.inactiveObject = Sprite("BadgeOff", badge.gameObject, "badge_off").gameObject;
		badge.inactiveObject.SetActive(false);
		// The starting sprites "num_1" and "stars_3" follow the prefixes set next: "num_" and
		// "stars_" with a value appended.
		badge.labelSprite = Sprite("BadgeNumber", badge.gameObject, "num_1");
		badge.stars = Sprite("BadgeStars", badge.gameObject, "stars_3");
		badge.prefix = "num_";
		badge.prefixStars = "stars_";
		PackButton pack = Add<PackButton>(Obj("PackBadge", panel, 0, -300));
		pack.skins = new GameObject[3];
		pack.sprites = new UISprite[3];
		// Each skin's sprite is its prefix plus "1": city_1, port_1, desert_1.
		pack.prefix = new[] { "city_", "port_", "desert_" };
		for (int i = 0; i < 3; i++) {
			pack.skins[i] = Obj("PackSkin" + i, pack.gameObject);
			pack.sprites[i] = Sprite("PackSprite" + i, pack.skins[i], pack.prefix[i] + "1");
		}
	}

	static void GarageScreen(GameObject screen, UserInterface ui)
	{
		Garage garage = Add<Garage>(screen);
		GameObject panel = garage.menuPanel = Panel("GaragePanel", screen);
		UIButton buy = Button("BuyButton", panel, 0, -250, garage.clickBuy);
		garage.buyButton = buy.gameObject;
		BuyButton price = Add<BuyButton>(buy.gameObject);
		// The currency toggle gets no callback; BuyButton only holds it.
		price.currencyToggle = Toggle("CurrencyToggle", buy.gameObject, -80, 0, null);
		// One label serves as both BuyButton.labelPrice and Garage.buyLabel.
		price.labelPrice = garage.buyLabel = Label("BuyLabel", buy.gameObject, "", 40, 0);
		garage.leftButton = Button("LeftButton", panel, -450, 0, garage.clickLeft).gameObject;
		garage.rightButton = Button("RightButton", panel, 450, 0, garage.clickRight).gameObject;
		Button("NextButton", panel, 450, -250, garage.clickNext);
		Navigate("GarageBackButton", panel, -550, 300, "levels");
		Button("GarageStoreButton", panel, 550, 300, () => ui.goToPanel(ui.storePanel));
		Currency("GarageCurrencyPanel", panel, 0, 300);
		Add<MoreGamesButton>(Button("GarageMoreGamesButton", panel, -450, -250).gameObject).zone = MoreGamesButton.mZones.garage;
		RotateCarButton rotate = Add<RotateCarButton>(Obj("RotateCarButton", panel, 0, 0));
		// The rotate object has no sprite; this 600-wide widget gives it its size.
		Add<UIWidget>(rotate.gameObject).width = 600;
		Showcase(garage, rotate);
		// The garage's camera looks at the showcase (z = 500), near enough to the highway to hear it pass.
		MainCamera("Main Camera", screen, 0, 3, 508);
	}

	static void GameHudScreen(GameObject game, UserInterface ui, GameHud hud, GameObject container)
	{
		// The game screen plays "GameMusic" when it is enabled.
		Add<PlayMusicOnEnable>(game).audioID = "GameMusic";
		hud.gameContainer = container;
		GameObject hudPanel = hud.hudPanel = Panel("HudPanel", game);
		GameObject tutorial = hud.tutorialPanel = Panel("TutorialPanel", game);
		// The pause panel is not stored on the HUD; only the PauseButton lambda and the buttons
		// built on it below reach it.
		GameObject pause = Panel("PausePanel", game);
		hud.timeLabel = Label("TimeLabel", hudPanel, "", 0, 320);
		hud.starsObjects = new GameObject[3];
		for (int i = 0; i < 3; i++)
			hud.starsObjects[i] = Fade(Sprite("Star" + i, hudPanel, "star", 120 + 40 * i, 320).gameObject);
		Button("PauseButton", hudPanel, 580, 320, () => ui.goToPanel(pause));
		Button("HelpButton", hudPanel, 580, 200, () => ui.goToPanel(tutorial));
		IsPressedButton throttle = Add<IsPressedButton>(Sprite("ThrottleButton", hudPanel, "pedal_throttle", 560, -250).gameObject);
		IsPressedButton brake = Add<IsPressedButton>(Sprite("BrakeButton", hudPanel, "pedal_brake", 420, -250).gameObject);
		SteeringWheelScript wheel = Add<SteeringWheelScript>(Sprite("SteeringWheel", hudPanel, "wheel", -480, -200).gameObject);
		UISprite shiftSprite = Sprite("ShiftStick", hudPanel, "shift0", 280, -250);
		// The shift stick gets an atlas of its own, made into a prefab, holding five entries
		// shift0 to shift4. These match the "shift" prefix the animation uses and the "shift0" the
		// sprite starts on.
		shiftSprite.atlas = Add<UIAtlas>(Engine.MakePrefab(new GameObject("ShiftAtlas")));
		for (int i = 0; i < 5; i++)
			shiftSprite.atlas.spriteList.Add(new UISpriteData { name = "shift" + i });
		CustomSpriteAnimation shiftAnimation = Add<CustomSpriteAnimation>(shiftSprite.gameObject);
		shiftAnimation.mPrefix = "shift";
		shiftAnimation.mLoop = false;
		// The animation plays once, not looping, with a 0.05 delay.
		shiftAnimation.delay = 0.05f;
		Add<ShiftStickButton>(shiftSprite.gameObject);
		ShiftStick shift = Add<ShiftStick>(shiftSprite.gameObject);
		shift.animatorObject = Add<Animator>(shiftSprite.gameObject);
		Minimap(hudPanel);
		Add<FpsCounter>(Label("FpsCounter", hudPanel, "", -580, 320).gameObject);
		// Like the rotate button, the pan button is a bare object sized by a 600-wide widget.
		Add<UIWidget>(Add<PanButtonCamera>(Obj("PanButton", hudPanel, 0, 50)).gameObject).width = 600;
		GameObject bar = Fade(Obj("ParkingBar", hudPanel, 0, 200));
		Add<UIWidget>(bar);
		hud.parkingBar = Add<ParkingBar>(bar);
		hud.parkingBar.countDownObject = Fade(Label("CountDown", bar, "PARKING", 0, 40).gameObject);
		hud.parkingBar.progressBar = Add<UIProgressBar>(Sprite("ProgressBar", bar, "bar").gameObject);
		hud.parkingBar.timerLabel = Label("TimerLabel", bar, "", 0, -40);

		GameObject hit = hud.hitContinuePanel = Panel("HitContinuePanel", game);
		HitContinuePanel hitPanel = Add<HitContinuePanel>(hit);
		hitPanel.titleLabel = Label("HitTitleLabel", hit, "", 0, 200);
		GameObject buttons = Obj("Buttons", hit, -200, 0);
		hitPanel.buttonsTable = Add<UITable>(buttons);
		// All three buttons are created at (0, 0). Reposition runs after the last one is added, so
		// the table lays out all three; the free-continue button is also stored as adsButton.
		Button("ContinueDiamondButton", buttons, 0, 0, hud.clickContinueFor1);
		hitPanel.adsButton = Button("ContinueFreeButton", buttons, 0, 0, hud.clickContinueForFree).gameObject;
		Button("AbandonButton", buttons, 0, 0, hud.clickAbandonLevel);
		hitPanel.buttonsTable.Reposition();

		GameObject fail = hud.failPanel = Panel("FailPanel", game);
		// The reasons are indexed 0 to 3 in this order, and every label shares the point (0, 200).
		string[] reasons = { "You crashed", "Time over", "Busted", "Cargo dropped" };
		FailPanel failPanel = Add<FailPanel>(fail);
		failPanel.failObjects = new GameObject[4];
		for (int i = 0; i < 4; i++)
			failPanel.failObjects[i] = Label("FailReason" + i, fail, reasons[i], 0, 200).gameObject;
		Button("RestartButton", fail, -200, -200, hud.restartClick);
		Navigate("MenuButton", fail, 200, -200, "levels");
		Add<MoreGamesButton>(Button("FailMoreGamesButton", fail, 0, -300).gameObject).zone = MoreGamesButton.mZones.failScreen;

		GameObject complete = hud.completePanel = Panel("CompletePanel", game);
		CompletePanel completePanel = Add<CompletePanel>(complete);
		completePanel.packLabel = Label("ChapterLabel", complete, "", 0, 250);
		completePanel.levelLabel = Label("MissionLabel", complete, "", 0, 200);
		completePanel.timeMissionLabel = Label("MissionTimeLabel", complete, "", 0, 0);
		completePanel.timeTargetLabel = Label("TargetTimeLabel", complete, "", 0, -50);
		completePanel.tweenStars = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			// The TweenAlpha read below is the one Fade left on the star. Its delay of 0.3 * i
			// staggers the three stars at 0, 0.3 and 0.6.
			GameObject star = completePanel.tweenStars[i] = Fade(Sprite("CompleteStar" + i, complete, "star_big", -150 + 150 * i, 100).gameObject, 0.5f);
			star.GetComponent<TweenAlpha>().delay = 0.3f * i;
			Add<SetAlpha>(star).onEnable = true;
		}
		completePanel.continueButton = Button("ContinueButton", complete, 300, -200, hud.clickContinueFromWin).gameObject;
		Button("RestartButton", complete, 0, -200, hud.restartClick);
		Navigate("MenuButton", complete, -300, -200, "levels");
		Add<MoreGamesButton>(Button("CompleteMoreGamesButton", complete, 0, -300).gameObject).zone = MoreGamesButton.mZones.completeScreen;

		TutorialPanel tutorialPanel = Add<TutorialPanel>(tutorial);
		Label("TutorialText", tutorial, "Hold the pedals to drive, turn the wheel to steer, stop on the marked spot.");
		// Both more-games buttons share the point (-200, -200): one is a zoned MoreGamesButton,
		// the other the platform variant.
		tutorialPanel.moreGamesObject = Button("TutorialMoreGamesButton", tutorial, -200, -200).gameObject;
		Add<MoreGamesButton>(tutorialPanel.moreGamesObject).zone = MoreGamesButton.mZones.tutorial;
		tutorialPanel.moreGamesObject2 = Button("TutorialMoreGamesButton2", tutorial, -200, -200).gameObject;
		Add<MoreGamesButtonPlatform>(tutorialPanel.moreGamesObject2);
		Button("TutorialExitButton", tutorial, 200, -200, ui.backToPanel);

		Add<PausePanel>(pause);
		Button("ResumeButton", pause, 0, 100, ui.backToPanel);
		Button("RestartButton", pause, 0, 0, hud.restartClick);
		Navigate("MenuButton", pause, 0, -100, "levels");

		// The world is built last because the car needs the pedals, wheel and shift stick made
		// above. The CameraManager it returns drives the camera button.
		CameraManager cameras = GameWorld(container, throttle, brake, wheel, shift);
		// The button switches free to locked and any other camera type to free.
		Button("CameraButton", hudPanel, 580, 80, () => cameras.type = cameras.type == CameraManager.GameCameraType.free ? CameraManager.GameCameraType.locked : CameraManager.GameCameraType.free);
	}

	static void Minimap(GameObject hudPanel)
	{
		GameObject go = Obj("MinimapPanel", hudPanel, -520, 200);
		UIWidget widget = Add<UIWidget>(go);
		// The widget gives the minimap a 200 by 200 area.
		widget.width = widget.height = 200;
		MinimapPanel map = Add<MinimapPanel>(go);
		map.mapSprite = Sprite("Map", go, "map").transform;
		map.borderSprite = Sprite("MapBorder", go, "map_border").transform;
		map.forwardPanel = Obj("MapIcons", go).transform;
		map.icons = new[] { Sprite("ParkIcon", map.forwardPanel.gameObject, "icon_park").transform, Sprite("CheckIcon", map.forwardPanel.gameObject, "icon_check").transform };
		// The police icon is created with no parent and turned into a prefab, so the minimap keeps
		// only a template.
		map.policeIconPrefab = Engine.MakePrefab(Sprite("PoliceIcon", null, "icon_police").gameObject);
		// Negative: a spot ahead is drawn above the centre, as the map keeps the car's heading up.
		map.ratioPan = -2f;
	}
}
