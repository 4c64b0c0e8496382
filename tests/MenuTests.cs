using ChartboostSDK;
using UnityEngine;
using Xunit;

/// <summary>
/// The inherited constructor resets every AppController field to its default before each test, then
/// turns music and emptyBox on, so any other flag a test needs must be set explicitly.
/// </summary>
public class MenuTests : Scene {

	[Fact]
	public void ChoosingABabyLocksTheMenuUntilTheOverlayIsTapped(){
		// Objects sit at least 1.5 apart so each 1 x 1 collider takes only its own taps; the
		// overlay starts inactive because choosing a baby is what shows it.
		GameObject baby = Obj(0, 0), other = Obj(1.5f, 0), overlay = Obj(0, 3, false), box = Obj(-1.5f, 3), bar = Obj(0, -3);
		BabySelect select = baby.AddComponent<BabySelect>();
		select.characterNo = 2;
		select.colliders = new[] { other };
		select.tranparent = overlay;
		TransparentCollider dismiss = overlay.AddComponent<TransparentCollider>();
		dismiss.colliders = new[] { baby, other };
		dismiss.box = box.GetComponent<BoxCollider2D>();
		bar.AddComponent<ChooseBabyBar>();
		Frames();

		// Choosing a baby is expected to open a task, store characterNo as the character, play a
		// sound and lock both babies until the overlay is dismissed.
		Tap(baby);
		Assert.True(AppController.taskOpen);
		Assert.Equal(2, AppController.character);
		Assert.True(Playing(baby));
		Assert.False(baby.collider2D.enabled || other.collider2D.enabled);
		Assert.True(overlay.activeSelf);
		// The animation event adds a Return trigger after the Character trigger set by the tap.
		baby.SendMessage("AnimCall");
		Assert.Equal(new[] { "Character", "Return" }, Triggers(baby));

		// The box is the dismiss area handed to TransparentCollider, so tapping it closes the
		// task, sounds the overlay, re-enables every listed collider and hides the overlay.
		Tap(box);
		Assert.False(AppController.taskOpen);
		Assert.True(Playing(overlay));
		Assert.True(baby.collider2D.enabled && other.collider2D.enabled);
		Assert.False(overlay.activeSelf);

		// The bar disables its own collider on a tap and is expected to re-enable it only when the
		// BackAgain message arrives.
		Tap(bar);
		Assert.True(Playing(bar));
		Assert.False(bar.collider2D.enabled);
		bar.SendMessage("BackAgain");
		Assert.Equal(new[] { "Choose", "Back" }, Triggers(bar));
		Assert.True(bar.collider2D.enabled);
	}

	[Fact]
	public void SplashRevealsTheSpriteThenLoadsTheNextLevel(){
		Texture2D texture = new Texture2D(20, 10);
		Color[] colors = new Color[200];
		for(int p = 0; p < colors.Length; p++){
			// Red is the column fraction and green the row fraction, so each pixel is distinct;
			// for p = 45 the pixel is column 5, row 2, giving (0.25, 0.2, 1, 1).
			colors[p] = new Color(p % 20 / 20f, p / 20 / 10f, 1, 1);
		}
		texture.SetPixels(colors);
		GameObject splash = Obj();
		splash.GetComponent<SpriteRenderer>().sprite = Sprite.Create(texture, new Rect(0, 0, 20, 10), new Vector2(0.5f, 0.5f), 100);
		ShowPixels pixels = splash.AddComponent<ShowPixels>();
		pixels.nextLevel = 1;
		Frames(5);

		Texture2D masked = splash.GetComponent<SpriteRenderer>().sprite.texture;
		// The shown sprite gets a copy of the texture, so the original stays whole and serves as
		// the reference in the later asserts.
		Assert.NotSame(texture, masked);
		// After five frames the whole image is expected to be revealed and level 1 to be loaded.
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(colors, masked.GetPixels(0, 0, 20, 10));

		// A wide sprite: the bands are rows below the height; with none hidden there is none to show.
		pixels.PixelbyPixel();
		pixels.PixelbyPixelReverse();
		// One hide after a show that had nothing to reveal blanks rows 6 to 9, the top four of the
		// ten rows.
		Assert.All(masked.GetPixels(0, 6, 20, 4), c => Assert.Equal(0, c.a));
		// This compares against the untouched original, so it also proves the masking writes only
		// to the copy.
		Assert.Equal(texture.GetPixels(0, 0, 20, 6), masked.GetPixels(0, 0, 20, 6));
		pixels.PixelbyPixel();
		Assert.Equal(colors, masked.GetPixels(0, 0, 20, 10));
		for(int band = 0; band < 3; band++){
			pixels.PixelbyPixelReverse();
		}
		pixels.PixelbyPixel();
		// After three hides and one show, the test only requires the bottom two rows to match the
		// original.
		Assert.Equal(texture.GetPixels(0, 0, 20, 2), masked.GetPixels(0, 0, 20, 2));

		// The reverse coroutine is started directly and given five frames to hide every pixel.
		pixels.StartCoroutine(pixels.PixelrReverse());
		Frames(5);
		Assert.All(masked.GetPixels(0, 0, 20, 10), c => Assert.Equal(0, c.a));
	}

	[Fact]
	public void MenuStartResetsTheGameAndEscapeAsksForARating(){
		AppController.character = 3;
		AppController.taskOpen = true;
		AppController.tissue = AppController.strethoScope = true;
		AppController.topping = 2;
		AppController.emptyBox = false;
		// The aspect is set to 1 first so the change made by the menu can be seen: 1440 / 2560 =
		// 0.5625.
		Camera.main.aspect = 1;
		GameObject dialogue = Obj(100, 100, false);
		multiRez menu = Obj<multiRez>();
		menu.thisScene = 1;
		menu.dialogueBox = dialogue;
		Frames();
		Assert.Equal(0, AppController.character);
		Assert.False(AppController.taskOpen || AppController.tissue || AppController.strethoScope);
		Assert.True(AppController.emptyBox && AppController.topping == 0);
		Assert.Equal(1440f / 2560f, Camera.main.aspect);

		// alreadyRated is still 0 from the reset, so Escape is expected to open the rating
		// dialogue and not quit.
		Engine.keys.Add(KeyCode.Escape);
		Frames();
		Assert.True(dialogue.activeSelf);
		Assert.False(Engine.quit);
	}

	[Fact]
	public void EachEscapeBranchOfTheBackKey(){
		// Engine.Reset clears the engine but not AppController, so chartBoostMainMenu is cleared
		// here by hand between cases. taskOpen and alreadyRated are set only after the first frame
		// because the menu's start clears taskOpen.
		void Escape(int thisScene, bool taskOpen, int rated){
			Engine.Reset();
			AppController.chartBoostMainMenu = false;
			multiRez menu = Obj<multiRez>();
			menu.thisScene = thisScene;
			menu.scene = 5;
			menu.dialogueBox = Obj(100, 100, false);
			Frames();
			AppController.taskOpen = taskOpen;
			AppController.alreadyRated = rated;
			Engine.keys.Add(KeyCode.Escape);
			Frames();
		}

		// Each case pairs a scene number, an open task and a rating state with the outcome that
		// follows: quit, a level load, the Chartboost flag, or nothing.
		Escape(1, false, 1);
		Assert.True(Engine.quit);
		// With scene 1, an open task and no rating, level 1 is expected to load instead of the app
		// quitting.
		Escape(1, true, 0);
		Assert.Equal(1, Application.loadedLevel);
		Assert.False(Engine.quit);
		// Scene 2 with a task open is expected to set the Chartboost flag and load nothing.
		Escape(2, true, 0);
		Assert.True(AppController.chartBoostMainMenu);
		Assert.Equal(-1, Application.loadedLevel);
		// Scene 2 with no task open is expected to load the menu's scene field, 5.
		Escape(2, false, 0);
		Assert.Equal(5, Application.loadedLevel);
		// Still held as the next scene's menu starts: it goes back no further.
		multiRez next = Obj<multiRez>();
		next.thisScene = 5;
		next.scene = 2;
		Frames();
		Assert.Equal(5, Application.loadedLevel);
		// Scene 100 matches none of the branches, so nothing happens.
		Escape(100, false, 0);
		Assert.False(AppController.chartBoostMainMenu || Engine.quit);
		Assert.Equal(-1, Application.loadedLevel);
	}

	[Fact]
	public void MusicIconFlipsTheMusicAndPlayMusicFollowsIt(){
		GameObject icon = Obj(0, 0), player = Obj();
		icon.AddComponent<Music>();
		player.AddComponent<PlayMusic>();
		Frames();
		Assert.True(icon.GetComponent<SpriteRenderer>().enabled && Playing(icon) && Playing(player));
		// The player's sound is stopped from outside; one frame later it is expected to be playing
		// again while music is on.
		player.GetComponent<AudioSource>().Stop();
		Frames();
		Assert.True(Playing(player));

		// Each icon tap flips AppController.music and the icon's sprite and sound; the player's
		// sound is expected to follow within a frame.
		Tap(icon);
		Frames();
		Assert.False(AppController.music);
		Assert.False(icon.GetComponent<SpriteRenderer>().enabled || Playing(icon) || Playing(player));

		Tap(icon);
		Frames();
		Assert.True(AppController.music);
		Assert.True(icon.GetComponent<SpriteRenderer>().enabled && Playing(icon) && Playing(player));
	}

	[Fact]
	public void MusicOffPlaysNoSound(){
		AppController.music = false;
		// Icon and player sit at the default far-off spot, and only the settings button and the
		// baby are tapped.
		GameObject icon = Obj(), player = Obj(), settings = Obj(0, 0), baby = Obj(0, 2);
		icon.AddComponent<Music>();
		player.AddComponent<PlayMusic>();
		SettingsButton button = settings.AddComponent<SettingsButton>();
		button.dialogueBox = Obj(100, 100, false);
		button.colliders = new GameObject[0];
		BabySelect select = baby.AddComponent<BabySelect>();
		select.colliders = new GameObject[0];
		select.tranparent = Obj(100, 100, false);
		Frames();
		Tap(settings);
		Tap(baby);
		Assert.False(icon.GetComponent<SpriteRenderer>().enabled);
		Assert.False(Playing(icon) || Playing(player) || Playing(baby));
		// With music off, no playSound call reaches Android at all.
		Assert.Empty(Engine.androidCalls);
		// Muting affects only sound: the dialogue and the overlay still open.
		Assert.True(button.dialogueBox.activeSelf && select.tranparent.activeSelf);
	}

	[Fact]
	public void SettingsDialogueLocksTheMenuUntilBack(){
		GameObject settings = Obj(0, 3), other = Obj(1.5f, 3), dialogue = Obj(0, -10, false);
		GameObject icon = Obj(0, 0), back = Obj(0, -2), quit = Obj(1.5f, -2), pageA = Obj(), pageB = Obj(100, 100, false);
		SettingsButton button = settings.AddComponent<SettingsButton>();
		button.dialogueBox = dialogue;
		button.colliders = new[] { other };
		dialogue.AddComponent<DialogueRateUs>().colliders = new[] { other };
		// Parenting icon and back to the dialogue places them under the dialogue in the scene
		// tree.
		icon.transform.parent = back.transform.parent = dialogue.transform;
		Icons icons = icon.AddComponent<Icons>();
		icons.all = new[] { pageA, pageB };
		icons.required = pageB;
		BackOption backOption = back.AddComponent<BackOption>();
		backOption.colliders = new[] { settings };
		// An x of 1 is expected to turn the back option into a quit button.
		quit.AddComponent<BackOption>().x = 1;
		Frames();

		Tap(settings);
		Assert.True(AppController.taskOpen && dialogue.activeSelf);
		Assert.False(settings.collider2D.enabled || other.collider2D.enabled);
		Tap(icon);
		Assert.False(pageA.activeSelf);
		Assert.True(pageB.activeSelf);
		Tap(back);
		Assert.False(AppController.taskOpen || dialogue.activeSelf);
		Assert.True(settings.collider2D.enabled && other.collider2D.enabled);
		// One playSound call each for the settings, icon and back taps.
		Assert.Equal(new[] { "playSound(0,False)", "playSound(0,False)", "playSound(0,False)" }, Engine.androidCalls);
		Assert.False(Engine.quit);
		Tap(quit);
		Assert.True(Engine.quit);
	}

	[Fact]
	public void ATapOnAColliderTurnedOffDoesNothing(){
		GameObject settings = Obj(0, 0), baby = Obj(0, 2);
		SettingsButton button = settings.AddComponent<SettingsButton>();
		button.dialogueBox = Obj(100, 100, false);
		button.colliders = new[] { baby };
		BabySelect select = baby.AddComponent<BabySelect>();
		select.characterNo = 4;
		select.colliders = new GameObject[0];
		select.tranparent = Obj(100, 100, false);
		Frames();
		Tap(settings);
		// The dialogue is closed by hand without the back option, so the locked colliders stay off
		// and the later taps must not register.
		button.dialogueBox.SetActive(false);
		Tap(settings);
		Tap(baby);
		// Only the first settings tap made a sound.
		Assert.Single(Engine.androidCalls);
		Assert.False(button.dialogueBox.activeSelf);
		Assert.Equal(0, AppController.character);
		Assert.False(select.tranparent.activeSelf);
	}

	[Fact]
	public void MoreGamesSendsAnEventAndOpensTheStore(){
		// This object supplies the GoogleAnalytics component that the MoreGames event is checked
		// through.
		new GameObject("Analytics").AddComponent<GoogleAnalytics>();
		GameObject more = Obj(0, 0);
		more.AddComponent<MoreFun>();
		Frames();
		Tap(more);
		Assert.Equal(new[] { "playSound(0,False)", "generateGAEvent(UX,touch,MoreGames,)" }, Engine.androidCalls);
		Assert.Equal("market://search?q=pub:Example+Studio", Engine.openedURL);
	}

	[Fact]
	public void SceneButtonsLoadTheirSceneAndDoneSendsTheCharacterOff(){
		GameObject dressUp = Obj(0, 0), home = Obj(1.5f, 0), done = Obj(0, 3), chartBoost = Obj(100, 100, false);
		GameObject allIn = Obj(), comeIn = Obj(), wholeChar = Obj();
		DoctorDressUp toDressing = dressUp.AddComponent<DoctorDressUp>();
		toDressing.scene = 3;
		toDressing.chrt = true;
		DoctorDressUp toMenu = home.AddComponent<DoctorDressUp>();
		toMenu.scene = 1;
		toMenu.chrt = true;
		Done send = done.AddComponent<Done>();
		send.allIn = allIn;
		send.comeIn = comeIn;
		send.wholeChar = wholeChar;
		send.chartBoost = chartBoost;
		Frames();

		Tap(done);
		Assert.True(AppController.taskOpen && Playing(done));
		// Only the first trigger of each target is compared.
		Assert.Equal(new[] { "Go", "Come", "Center" }, new[] { Triggers(allIn)[0], Triggers(comeIn)[0], Triggers(wholeChar)[0] });
		Assert.True(chartBoost.activeSelf);
		Assert.False(done.activeSelf);

		Tap(dressUp);
		Assert.False(AppController.taskOpen);
		Assert.Equal(3, Application.loadedLevel);
		// A scene button with chrt set caches a GameLoopEnd interstitial; leaving for level 3
		// keeps chartBoostMainMenu off, while going to level 1 sets it.
		Assert.Equal(new[] { CBLocation.GameLoopEnd }, Chartboost.cached);
		Assert.Equal(new[] { "playSound(1,False)" }, Engine.androidCalls);
		Assert.False(AppController.chartBoostMainMenu);
		Tap(home);
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(AppController.chartBoostMainMenu);
	}

	[Fact]
	public void ChartboostStateGuardsTheSceneButtons(){
		GameObject dressUp = Obj(0, 0), done = Obj(0, 3);
		DoctorDressUp toDressing = dressUp.AddComponent<DoctorDressUp>();
		toDressing.scene = 3;
		toDressing.chrt = true;
		Done send = done.AddComponent<Done>();
		// The chained assignment makes all three targets the same object; this test does not check
		// their triggers.
		send.allIn = send.comeIn = send.wholeChar = Obj();
		send.chartBoost = Obj(100, 100, false);
		Frames();

		// While chartBoostShow is true both buttons are expected to ignore taps: Done stays
		// visible, no level loads and no sound plays.
		AppController.chartBoostShow = true;
		Tap(done);
		Tap(dressUp);
		Assert.True(done.activeSelf);
		Assert.Equal(-1, Application.loadedLevel);
		Assert.Empty(Engine.androidCalls);

		AppController.chartBoostShow = false;
		// The interstitial is cached beforehand, so the tap is expected not to cache it a second
		// time.
		Chartboost.cacheInterstitial(CBLocation.GameLoopEnd);
		Tap(dressUp);
		Assert.Equal(3, Application.loadedLevel);
		Assert.Single(Chartboost.cached);
	}

	[Fact]
	public void ThePlaySceneDressesAndPlacesTheChosenBaby(){
		AppController.character = 3;
		GameObject girls = Obj();
		GameObject[] childs = new GameObject[4];
		Sprite[] clothes = new Sprite[4];
		Vector3[] spots = new Vector3[4];
		for(int a = 0; a < 4; a++){
			childs[a] = Obj(100, 100, false);
			childs[a].transform.parent = girls.transform;
			clothes[a] = NewSprite();
			spots[a] = new Vector3(a, -a, 0);
		}
		girls.AddComponent<GirlSelection>().childs = childs;
		GirlFrok frock = Obj<GirlFrok>();
		frock.characters = childs;
		frock.clothes = clothes;
		NosePosition nose = Obj<NosePosition>();
		nose.caracter = childs;
		Positionning place = Obj<Positionning>();
		place.characters = childs;
		place.pos = spots;
		Frames();

		// Character numbers start at 1, so character 3 selects array index 2: only that child is
		// active, and its clothes and spot are used.
		Assert.Equal(new[] { false, false, true, false }, System.Array.ConvertAll(childs, c => c.activeSelf));
		Assert.Same(clothes[2], frock.GetComponent<SpriteRenderer>().sprite);
		Assert.True(nose.transform.position == new Vector3(-0.01330179f, -0.03990531f, 0));
		Assert.True(place.transform.position == spots[2]);
	}

	[Fact]
	public void NextBabyResetsTheGameAndBackClosesThePanel(){
		AppController.character = 2;
		AppController.injection = AppController.picker = true;
		AppController.sunlast = 2;
		AppController.pickerPick = AppController.nikerDestroyed = true;
		GameObject next = Obj(0, 0), back = Obj(1.5f, 0), panel = Obj(), locked = Obj(0, 3);
		// The same component acts as next baby when next is set and as a back button otherwise;
		// the back one re-enables colls and hides parent.
		next.AddComponent<nextbackbaby>().next = true;
		nextbackbaby close = back.AddComponent<nextbackbaby>();
		close.colls = new[] { locked };
		close.parent = panel;
		// The locked collider starts off so the back tap can be seen turning it on.
		locked.collider2D.enabled = false;
		Frames();

		Tap(next);
		// Next moves character 2 to 3, loads level 2 and clears the task flags.
		Assert.Equal(3, AppController.character);
		Assert.Equal(2, Application.loadedLevel);
		Assert.True(AppController.chartBoostMainMenu && AppController.emptyBox);
		Assert.False(AppController.injection || AppController.picker || AppController.pickerPick || AppController.nikerDestroyed);
		Assert.Equal(0, AppController.sunlast);

		Tap(back);
		Assert.True(locked.collider2D.enabled);
		Assert.False(panel.activeSelf);
	}

	[Fact]
	public void TheNextBabyAfterTheFourthIsTheFirst(){
		AppController.character = 4;
		GameObject next = Obj(0, 0);
		next.AddComponent<nextbackbaby>().next = true;
		Frames();
		Tap(next);
		// Character 4 wraps round to 1.
		Assert.Equal(1, AppController.character);
	}

	[Fact]
	public void DressingRoomButtonResetsTheTasksButKeepsTheBaby(){
		AppController.character = 2;
		AppController.medicine = AppController.pamper = true;
		AppController.topping = 5;
		GameObject button = Obj(0, 0);
		button.AddComponent<SwitchToDressing>();
		Frames();
		Tap(button);
		// The dressing-room button clears the task flags, keeps the character and loads level 3.
		Assert.Equal(2, AppController.character);
		Assert.False(AppController.medicine || AppController.pamper);
		Assert.Equal(0, AppController.topping);
		Assert.True(AppController.chartBoostMainMenu);
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void BackgroundIsOneOfTheChoicesAtRandom(){
		Sprite[] backgrounds = new Sprite[3];
		for(int b = 0; b < 3; b++){
			backgrounds[b] = NewSprite();
		}
		// Thirty draws from three sprites: if each pick is uniform, a given sprite is missed with
		// chance (2/3)^30, about 5 in a million, so the check rests on chance but rarely fails.
		BackgroundChange[] changes = new BackgroundChange[30];
		for(int c = 0; c < changes.Length; c++){
			changes[c] = Obj<BackgroundChange>();
			changes[c].backgrounds = backgrounds;
		}
		Frames();
		Assert.All(backgrounds, b => Assert.Contains(changes, c => c.GetComponent<SpriteRenderer>().sprite == b));
	}

	[Fact]
	public void ParticlesGoToTheForeGroundLayer(){
		GameObject particles = Obj();
		particles.AddComponent<ParticleSystem>();
		Obj<LayerChange>().perticle = particles;
		Frames();
		// The particles' renderer is expected to move to the Fore Ground sorting layer, order 19.
		Assert.Equal("Fore Ground", particles.GetComponent<SpriteRenderer>().sortingLayerName);
		Assert.Equal(19, particles.GetComponent<SpriteRenderer>().sortingOrder);
	}
}
