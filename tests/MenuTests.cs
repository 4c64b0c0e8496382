using ChartboostSDK;
using UnityEngine;
using Xunit;

public class MenuTests : Scene {

	[Fact]
	public void ChoosingABabyLocksTheMenuUntilTheOverlayIsTapped(){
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

		Tap(baby);
		Assert.True(AppController.taskOpen);
		Assert.Equal(2, AppController.character);
		Assert.True(Playing(baby));
		Assert.False(baby.collider2D.enabled || other.collider2D.enabled);
		Assert.True(overlay.activeSelf);
		baby.SendMessage("AnimCall");
		Assert.Equal(new[] { "Character", "Return" }, Triggers(baby));

		Tap(box);
		Assert.False(AppController.taskOpen);
		Assert.True(Playing(overlay));
		Assert.True(baby.collider2D.enabled && other.collider2D.enabled);
		Assert.False(overlay.activeSelf);

		Tap(bar);
		Assert.True(Playing(bar));
		Assert.False(bar.collider2D.enabled);
		bar.SendMessage("BackAgain");
		Assert.Equal(new[] { "Choose", "Back" }, Triggers(bar));
		Assert.True(bar.collider2D.enabled);
	}
}
