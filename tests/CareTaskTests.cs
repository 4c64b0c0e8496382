/*
 * xUnit checks of the care-task scripts on the stub engine. Each test builds the objects a scene
 * would hold through helpers from Scene, runs frames, moves one finger, and asserts on positions,
 * parents, active flags, audio, animator triggers and the AppController statics. The stub Animator
 * only records triggers, so methods such as HeartRemove or Lasting are sent by hand with
 * SendMessage, which the stub delivers even to a hidden object. Assertions such as topping being 0
 * or emptyBox being true, where no test step sets them, assume each test starts from
 * AppController's defaults.
 */
using UnityEngine;
using Xunit;

public class CareTaskTests : Scene {

	/// <summary>
	/// Vector3 == is approximate, so a float position such as -0.2 still matches.
	/// </summary>
	static bool At(GameObject obj, float x, float y){
		return obj.transform.position == new Vector3(x, y, 0);
	}

	[Fact]
	public void StethoscopeOnTheHeartPlaysTheHeartbeat(){
		// Objects that are only shown or hidden sit at (100, 100), far from every touch used here,
		// so OverlapPoint never picks them.
		GameObject scope = Obj(0, -3), heart = Obj(0, 2), hand = Obj(100, 100, false), heartAnim = Obj(0, 2, false), box = Obj(-3, -3);
		Sprite first = NewSprite();
		scope.GetComponent<SpriteRenderer>().sprite = first;
		scope.transform.parent = box.transform;
		StrethoscopeButton button = scope.AddComponent<StrethoscopeButton>();
		button.heart = heart;
		button.hand = hand;
		button.heartAnim = heartAnim;
		button.box = box;
		button.layer = 1;
		button.longStrethoscope = NewSprite();
		heartAnim.AddComponent<HeartAnim>();
		Frames();

		// While held, the scope must swap to the long sprite, leave the box and follow the finger
		// to (2, 0).
		Hold(scope, 2, 0);
		Assert.Same(button.longStrethoscope, scope.GetComponent<SpriteRenderer>().sprite);
		Assert.True(hand.activeSelf && scope.transform.parent == null && At(scope, 2, 0));
		Engine.Touch(TouchPhase.Moved, new Vector3(0, 2, 0));
		Frames();
		Assert.True(Playing(scope) && heartAnim.activeSelf);
		Assert.False(hand.activeSelf);
		// Moving off the heart must undo everything that touching it did, and moving back on must
		// redo it.
		Engine.Touch(TouchPhase.Moved, new Vector3(2, 0, 0));
		Frames();
		Assert.False(Playing(scope) || heartAnim.activeSelf);
		Assert.True(hand.activeSelf);
		Engine.Touch(TouchPhase.Moved, new Vector3(0, 2, 0));
		Frames();
		heartAnim.SendMessage("HeartRemove");
		Assert.True(AppController.strethoScope);
		Assert.False(heartAnim.activeSelf);

		// The scope rejoins the box at once but reaches its start only over time: 101 frames of
		// 0.02 s.
		Release(0, 2);
		Assert.False(Playing(scope) || hand.activeSelf);
		Assert.Same(box.transform, scope.transform.parent);
		Frames(101);
		Assert.True(At(scope, 0, -3));
		Assert.Same(first, scope.GetComponent<SpriteRenderer>().sprite);
	}

	[Fact]
	public void PlasterOnTheWoundThenBothWrappersInTheBin(){
		GameObject plaster = Obj(0, -3), box = Obj(-3, -3), hand = Obj(100, 100, false), wound = Obj(0, 2), myHand = Obj(), anim = Obj(100, 100, false);
		plaster.transform.parent = box.transform;
		BoxSunnyPlast drag = plaster.AddComponent<BoxSunnyPlast>();
		drag.hand = hand;
		drag.box = box;
		drag.layer = 1;
		SunnyPlast sunny = wound.AddComponent<SunnyPlast>();
		sunny.sunnyPlast = plaster;
		sunny.animSunnyplast = anim;
		sunny.myHand = myHand;
		sunny.timeForsunnyPlast = 1;
		// After the drop, 60 frames of 0.02 s move Time.time on by 1.2 s, beyond the 1 set in
		// timeForsunnyPlast, and by then the collider must be on and Blink triggered.
		anim.collider2D.enabled = false;
		GameObject bin = Obj(0, 4, false), first = Obj(2, -3), second = Obj(-2, -3);
		foreach(GameObject wrapper in new[] { first, second }){
			SunnyPlastBox toBin = wrapper.AddComponent<SunnyPlastBox>();
			toBin.boxanim = bin;
			toBin.hand = hand;
			toBin.layer = 1;
		}
		Frames();

		Hold(plaster, 1.5f, 0);
		Assert.True(At(plaster, 1.5f, 0) && hand.activeSelf);
		// Unlike the stethoscope, the plaster is back at (0, -3) before the finger lifts.
		Engine.Touch(TouchPhase.Moved, new Vector3(0, 2, 0));
		Frames();
		Assert.True(anim.activeSelf && Playing(wound));
		Assert.False(drag.detected || wound.activeSelf || myHand.activeSelf);
		Assert.True(At(plaster, 0, -3));
		Release(0, 2);
		Assert.Same(box.transform, plaster.transform.parent);
		Frames(60);
		Assert.True(anim.collider2D.enabled);
		Assert.Equal(new[] { "Blink" }, Triggers(anim));

		// Reading from this index checks only the trigger added by the next hold, whatever came
		// before.
		int vapis = Triggers(bin).Count;
		Hold(first, 0, 4);
		Assert.Equal("Vapis", Triggers(bin)[vapis]);
		Assert.Same(bin.transform, first.transform.parent);
		Assert.True(bin.activeSelf && At(first, 0, 4));
		// One wrapper fills the bin but does not finish the task; the second brings sunlast to 2
		// and sets sunnyPlast.
		Release(0, 4);
		Assert.False(AppController.emptyBox || AppController.sunnyPlast);
		Drag(second, 0, 4);
		Assert.Equal(2, AppController.sunlast);
		Assert.True(AppController.sunnyPlast);
	}

	[Fact]
	public void TheBinCountsAPickedItemAndHides(){
		GameObject bin = Obj(3, 4), item = Obj(3, 4);
		item.tag = "Finish";
		item.transform.parent = bin.transform;
		bin.AddComponent<RemovalFromBox>();
		// Starting at 4, one Removal brings topping to 5, the count at which the picker test also
		// expects AppController.picker.
		AppController.emptyBox = false;
		AppController.topping = 4;
		Frames();
		bin.SendMessage("Removal");
		Assert.Equal(5, AppController.topping);
		Assert.True(AppController.picker && AppController.emptyBox);
		Assert.True(At(item, -10, 0) && item.transform.parent == null);
		Assert.False(item.collider2D.enabled || bin.activeSelf);
		// The bin must leave for a fixed spot, and the item must go to (-10, 0) with its collider
		// off.
		Assert.True(At(bin, -2, -0.6054515f));
	}

	[Fact]
	public void TheBinCountsOnlyFinishItemsAndLeavesAnEmptyBoxAlone(){
		GameObject bin = Obj(3, 4), item = Obj(3, 4);
		item.transform.parent = bin.transform;
		bin.AddComponent<RemovalFromBox>();
		Frames();
		// With emptyBox still at its default true, Removal must leave the untagged item in the
		// bin.
		bin.SendMessage("Removal");
		Assert.Same(bin.transform, item.transform.parent);
		Assert.False(bin.activeSelf);

		bin.SetActive(true);
		AppController.emptyBox = false;
		// Now emptyBox is false, so the item is let go, but without the Finish tag it is not
		// counted.
		bin.SendMessage("Removal");
		Assert.Equal(0, AppController.topping);
		Assert.True(item.transform.parent == null && AppController.emptyBox);
	}

	[Fact]
	public void DiaperOnTheBabyLeavesANikerThatCleansUp(){
		GameObject diaper = Obj(0, -3), box = Obj(-3, -3), finalPoint = Obj(0, 2), hint = Obj(100, 100, false), particles = Obj(100, 100, false);
		GameObject prefab = Obj(100, 100, false), button = Obj(100, 100, false), coll = Obj(100, 100, false);
		prefab.AddComponent<NikerDone>();
		// The collider then covers 0.4 x 0.4 around (0, -3), and after the drop the diaper must
		// still have this scale.
		diaper.transform.localScale = new Vector3(0.4f, 0.4f, 1);
		diaper.transform.parent = box.transform;
		Pamper pamper = diaper.AddComponent<Pamper>();
		pamper.finalPoint = finalPoint;
		pamper.handHint = hint;
		pamper.particles = particles;
		pamper.box = box;
		pamper.layer = 1;
		pamper.prefab = prefab;
		// Only girls[1] is active, so the spawned niker is expected at nikers[1], (2, 2).
		pamper.girls = new[] { Obj(100, 100, false), Obj(), Obj(100, 100, false) };
		pamper.nikers = new[] { Obj(1, 1), Obj(2, 2), Obj(3, 3) };
		IfNiker ifNiker = Obj<IfNiker>();
		ifNiker.pamperButton = button;
		ifNiker.pampercoll = coll;
		// Four frames of 5 s carry Time.time to 20 s, after which the particles must be showing;
		// deltaTime goes back to 0.02 for the rest.
		Time.deltaTime = 5;
		Frames(4);
		Assert.True(particles.activeSelf);
		Time.deltaTime = 0.02f;

		Hold(diaper, 1.5f, 0);
		Assert.True(hint.activeSelf && diaper.transform.parent == null);
		Engine.Touch(TouchPhase.Moved, new Vector3(0, 2, 0));
		Frames();
		Assert.True(AppController.pamper);
		Assert.False(particles.activeSelf || finalPoint.activeSelf || hint.activeSelf || diaper.activeSelf);
		Assert.True(At(diaper, 0, -3) && diaper.transform.localScale == new Vector3(0.4f, 0.4f, 1));
		Assert.Same(box.transform, diaper.transform.parent);
		// Instantiate copies components too, so the copy also carries NikerDone, and leaving out
		// the prefab finds it.
		GameObject niker = Engine.objects.Find(o => o != prefab && o.GetComponent<NikerDone>() != null);
		Assert.True(At(niker, 2, 2) && niker.activeSelf);

		niker.SendMessage("MusicPlay");
		Assert.True(Playing(niker));
		// Destroy takes effect at the end of a frame, so the niker is gone only after Frames().
		niker.SendMessage("PottiDone");
		Frames();
		Assert.DoesNotContain(niker, Engine.objects);
		Assert.False(AppController.nikerDestroyed);
		Assert.True(button.activeSelf && coll.activeSelf);
	}

	[Fact]
	public void MedicineOnTheInjuryRunsItsAnimation(){
		GameObject medicine = Obj(0, -3), drip = Obj(), injury = Obj(0, 2), hand = Obj(100, 100, false);
		Medicine drag = medicine.AddComponent<Medicine>();
		drag.drip = drip;
		drag.injury = injury;
		drag.hand = hand;
		injury.AddComponent<InjuryAlpha>().madicine = medicine;
		Frames();
		// The injury's animation waits at speed 0 until the medicine is on it, runs at 1 there,
		// and drops to 0 again on release.
		Assert.Equal(0, injury.GetComponent<Animator>().speed);

		Hold(medicine, 1.5f, 0);
		Assert.False(drip.activeSelf);
		Assert.True(hand.activeSelf);
		Engine.Touch(TouchPhase.Moved, new Vector3(0, 2, 0));
		Frames();
		Assert.Equal(1, injury.GetComponent<Animator>().speed);
		Assert.False(hand.activeSelf);
		injury.SendMessage("StartMusic");
		Assert.True(Playing(injury));
		Release(0, 2);
		Assert.True(At(medicine, 0, -3) && drip.activeSelf);
		Assert.Equal(0, injury.GetComponent<Animator>().speed);

		injury.SendMessage("InjuryEnd");
		Assert.True(AppController.medicine && drag.done);
		Assert.False(Playing(injury) || injury.activeSelf);
		// Once done, the medicine no longer starts a drag, so the hand stays hidden.
		Hold(medicine, 1.5f, 0);
		Assert.False(hand.activeSelf);
	}

	[Fact]
	public void PickerTakesFiveItemsToTheBin(){
		GameObject picker = Obj(0, -4), tray = Obj(-3, -4), pickerHand = Obj(100, 100, false), bin = Obj(3, 4, false);
		GameObject spot = Obj(2, -1), items = Obj(100, 100, false), hand = Obj(), handParent = Obj(), handBox = Obj(100, 100, false);
		picker.transform.parent = tray.transform;
		DragChilli drag = picker.AddComponent<DragChilli>();
		drag.hand = pickerHand;
		drag.box = tray;
		drag.layer = 1;
		InstantiateChilli show = spot.AddComponent<InstantiateChilli>();
		show.requiredItem = items;
		show.layer = 1;
		bin.AddComponent<RemovalFromBox>();
		for(int n = 0; n < 5; n++){
			GameObject item = Obj(0, 2);
			item.tag = "Finish";
			item.transform.parent = items.transform;
			pickeritems pick = item.AddComponent<pickeritems>();
			pick.picker = picker;
			pick.box = bin;
			pick.hand = hand;
			pick.handParent = handParent;
			pick.handBox = handBox;
		}
		Frames();
		Tap(spot);
		Assert.True(items.activeSelf);

		for(int n = 0; n < 5; n++){
			// Reparenting an item to the picker removes it from the children of items, so each
			// pass takes the next of the five.
			GameObject item = items.transform.GetChild(0).gameObject;
			Hold(picker, 0, 1.5f);
			Assert.Same(picker.transform, item.transform.parent);
			Assert.True(At(item, -0.2f, 2) && AppController.pickerPick && bin.activeSelf && handBox.activeSelf && Playing(item));
			Assert.False(hand.activeSelf || handParent.activeSelf);
			Vector3 binAt = bin.transform.position;
			// The finger ends 0.2 right of and 0.5 below the bin's centre, and the item must land
			// in the bin.
			Engine.Touch(TouchPhase.Moved, new Vector3(binAt.x + 0.2f, binAt.y - 0.5f, 0));
			Frames();
			Assert.Same(bin.transform, item.transform.parent);
			Assert.False(AppController.emptyBox || AppController.pickerPick || handBox.activeSelf);
			// Here the picker is home and back in the tray at once, with no frames to wait.
			Release(binAt.x, binAt.y);
			Assert.True(At(picker, 0, -4) && picker.transform.parent == tray.transform);
			bin.SendMessage("Removal");
			Assert.Equal(n + 1, AppController.topping);
		}
		Assert.True(AppController.picker);

		// Once the task is done, tapping the spot must not show the items again.
		items.SetActive(false);
		Tap(spot);
		Assert.False(items.activeSelf);
	}

	[Fact]
	public void InjectionAtItsSpotPlaysAndMarksTheTask(){
		GameObject injection = Obj(0, -3), box = Obj(-3, -3), spot = Obj(0, 2), hand = Obj(100, 100, false), anim = Obj(100, 100, false), injectionBox = Obj(100, 100, false);
		injection.transform.parent = box.transform;
		Injection drag = injection.AddComponent<Injection>();
		drag.injPos = spot;
		drag.hand = hand;
		drag.injPosAnim = anim;
		drag.box = box;
		drag.layer = 1;
		anim.AddComponent<InjectionLast>().injectionBox = injectionBox;
		Frames();

		Hold(injection, 1.5f, 0);
		Assert.True(hand.activeSelf);
		Engine.Touch(TouchPhase.Moved, new Vector3(0, 2, 0));
		Frames();
		Assert.True(anim.activeSelf && At(injection, 0, -3));
		Assert.False(hand.activeSelf || injection.activeSelf);
		Assert.Same(box.transform, injection.transform.parent);

		anim.SendMessage("ItsMusic");
		Assert.True(Playing(anim));
		// Lasting marks the task and swaps the animation for injectionBox.
		anim.SendMessage("Lasting");
		Assert.True(AppController.injection && injectionBox.activeSelf);
		Assert.False(anim.activeSelf);
	}

	[Fact]
	public void TissueWipesTheNoseWhichComesBackLater(){
		GameObject tissue = Obj(0, -3), nose = Obj(0, 2), hand = Obj(100, 100, false), noseAnim = Obj(100, 100, false), close = Obj(100, 100, false);
		Sprite first = NewSprite();
		tissue.GetComponent<SpriteRenderer>().sprite = first;
		TissuePaper paper = tissue.AddComponent<TissuePaper>();
		paper.nose = nose;
		paper.hand = hand;
		paper.noseAnim = noseAnim;
		paper.closeTissue = close;
		paper.singleTissue = NewSprite();
		paper.layer = 1;
		noseAnim.AddComponent<NoseMusic>();
		Frames();

		Hold(tissue, 1.5f, 0);
		Assert.Same(paper.singleTissue, tissue.GetComponent<SpriteRenderer>().sprite);
		Assert.True(close.activeSelf && hand.activeSelf && At(tissue, 1.5f, 0));
		Engine.Touch(TouchPhase.Moved, new Vector3(0, 2, 0));
		Frames();
		Assert.True(AppController.tissue && noseAnim.activeSelf && At(tissue, 0, -3));
		Assert.False(nose.activeSelf || hand.activeSelf || close.activeSelf);
		// On the nose the tissue goes home at once with its first sprite again.
		Assert.Same(first, tissue.GetComponent<SpriteRenderer>().sprite);
		noseAnim.SendMessage("StartMusic");
		Assert.True(Playing(noseAnim));
		Release(0, 2);

		// At 1 s a frame the nose is still hidden after 9 s and back after 11 s.
		Time.deltaTime = 1;
		Frames(9);
		Assert.False(nose.activeSelf);
		Frames(2);
		Assert.True(nose.activeSelf);
		Assert.False(noseAnim.activeSelf);
	}

	[Fact]
	public void EachTaskLightsItsTickAndTheNextBabyComesWhenAllAreDone(){
		GameObject[] ticks = new GameObject[7];
		for(int t = 0; t < 7; t++){
			ticks[t] = Obj(100, 100, false);
		}
		GameObject locked = Obj(0, 3), smallOrBig = Obj(100, 100, false), unlocked = Obj(2, 3), bigOrSmall = Obj(100, 100, false);
		CheckingTasks check = Obj<CheckingTasks>(0, 0);
		check.tick = ticks;
		check.a = 1;
		check.colls = new[] { locked };
		check.smallOrBig = smallOrBig;
		check.layer = 1;
		CheckingTasks again = Obj<CheckingTasks>(2, 0);
		again.tick = ticks;
		again.a = 2;
		again.colls = new[] { unlocked };
		again.smallOrBig = bigOrSmall;
		again.layer = 1;
		unlocked.collider2D.enabled = false;
		GameObject next = Obj(), panel = Obj(100, 100, false);
		panel.transform.parent = next.transform;
		next.AddComponent<NextBaby>().colls = new[] { unlocked };
		// Task t lights ticks[t], so this order matches the ticks: stethoscope, plaster, diaper,
		// medicine, picker, injection, tissue.
		System.Action[] tasks = {
			() => AppController.strethoScope = true, () => AppController.sunnyPlast = true, () => AppController.pamper = true,
			() => AppController.medicine = true, () => AppController.picker = true, () => AppController.injection = true,
			() => AppController.tissue = true
		};
		Time.deltaTime = 0.5f;
		for(int t = 0; t < 7; t++){
			// Five frames of 0.5 s with the flag unset must light nothing; one frame after setting
			// it the tick must show.
			Frames(5);
			Assert.False(ticks[t].activeSelf || panel.activeSelf);
			tasks[t]();
			Frames();
			Assert.True(ticks[t].activeSelf);
		}

		// Each tap hides this object, shows its own smallOrBig and sets the collider in colls: a =
		// 1 disables it, a = 2 enables it.
		Tap(check.gameObject);
		Assert.False(locked.collider2D.enabled || check.gameObject.activeSelf);
		Assert.True(smallOrBig.activeSelf);
		Tap(again.gameObject);
		Assert.True(unlocked.collider2D.enabled && bigOrSmall.activeSelf);

		// Three frames of 0.5 s later the panel shows and the unlocked collider is off again;
		// hidden, the panel comes back between 19 and 20.5 s later.
		Frames(3);
		Assert.True(panel.activeSelf);
		Assert.False(unlocked.collider2D.enabled);
		panel.SetActive(false);
		Frames(38);
		Assert.False(panel.activeSelf);
		Frames(3);
		Assert.True(panel.activeSelf);
	}

	[Fact]
	public void ADragThatBeginsOffTheItemOrOnAnotherLayerMovesNothing(){
		GameObject injection = Obj(0, -3), spot = Obj(0, 2), anim = Obj(100, 100, false), tissue = Obj(2, -3);
		injection.transform.parent = Obj(-3, -3).transform;
		Injection drag = injection.AddComponent<Injection>();
		drag.injPos = spot;
		drag.hand = Obj(100, 100, false);
		drag.injPosAnim = anim;
		drag.box = injection.transform.parent.gameObject;
		drag.layer = 1;
		// The scripts' layer is 1; as a mask, that covers only layer 0, so items on layer 8 must
		// ignore the touch.
		tissue.layer = 8;
		TissuePaper paper = tissue.AddComponent<TissuePaper>();
		paper.nose = spot;
		paper.hand = paper.closeTissue = Obj(100, 100, false);
		paper.noseAnim = anim;
		paper.layer = 1;
		CheckingTasks check = Obj<CheckingTasks>(-2, 0);
		check.gameObject.layer = 8;
		check.a = 1;
		check.colls = new GameObject[0];
		check.smallOrBig = Obj(100, 100, false);
		check.layer = 1;
		Frames();

		// The drag starts at x = 1, outside the injection's 1 x 1 box, which spans x from -0.5 to
		// 0.5.
		Drag(Obj(1, -3), 0, 2);
		Drag(tissue, 0, 2);
		Tap(check.gameObject);
		Assert.True(check.gameObject.activeSelf);
		Assert.False(check.smallOrBig.activeSelf);
		Assert.True(At(injection, 0, -3) && At(tissue, 2, -3));
		Assert.True(injection.activeSelf);
		Assert.False(anim.activeSelf);
		Assert.False(AppController.injection || AppController.tissue);
	}

	[Fact]
	public void AReleaseAwayFromTheTargetSendsTheItemHomeAndMarksNothing(){
		GameObject box = Obj(-3, -3), target = Obj(0, 2), diaper = Obj(0, -3), injection = Obj(2, -3), wrapper = Obj(-2, -3), bin = Obj(0, 4, false);
		Pamper pamper = diaper.AddComponent<Pamper>();
		pamper.finalPoint = target;
		pamper.handHint = pamper.particles = Obj(100, 100, false);
		pamper.box = box;
		pamper.layer = 1;
		Injection needle = injection.AddComponent<Injection>();
		needle.injPos = target;
		needle.injPosAnim = Obj(100, 100, false);
		needle.hand = Obj(100, 100, false);
		needle.box = box;
		needle.layer = 1;
		SunnyPlastBox toBin = wrapper.AddComponent<SunnyPlastBox>();
		toBin.boxanim = bin;
		toBin.hand = Obj(100, 100, false);
		toBin.layer = 1;
		GameObject picker = Obj(0, -4), item = Obj(0, 0);
		DragChilli tweezers = picker.AddComponent<DragChilli>();
		tweezers.hand = Obj(100, 100, false);
		tweezers.box = box;
		tweezers.layer = 1;
		pickeritems pick = item.AddComponent<pickeritems>();
		pick.picker = picker;
		pick.box = bin;
		pick.hand = pick.handParent = pick.handBox = Obj(100, 100, false);
		Frames();

		// The drop at (1, 0) misses the target at (0, 2); this diaper was given no scale, yet it
		// must come home at 0.4.
		Drag(diaper, 1, 0);
		Assert.True(At(diaper, 0, -3) && diaper.transform.localScale == new Vector3(0.4f, 0.4f, 1));
		Assert.Same(box.transform, diaper.transform.parent);
		Drag(injection, 2, 0);
		Assert.Same(box.transform, injection.transform.parent);
		// The wrapper had no parent, so after a miss it still has none.
		Drag(wrapper, -2, 0);
		Assert.Null(wrapper.transform.parent);
		Hold(picker, 0, -0.5f);
		Assert.Same(picker.transform, item.transform.parent);
		// Let go away from the bin, the item must leave the picker and go back to (0, 0).
		Release(1, 1);
		Frames();
		Assert.True(item.transform.parent == null && At(item, 0, 0) && At(picker, 0, -4));
		// The injection and the wrapper travel home over time, so they are checked only after 101
		// frames.
		Frames(101);
		Assert.True(At(injection, 2, -3) && At(wrapper, -2, -3));
		Assert.False(AppController.pamper || AppController.injection || AppController.pickerPick);
		Assert.Equal(0, AppController.sunlast);
	}
}
