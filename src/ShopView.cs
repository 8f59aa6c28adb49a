/*
 * Lists the fighters that cost zeni and lets the player buy them. InitShopItem creates one item
 * per priced fighter only once. LoadShopData, run on every Setup, fills those items in the same
 * order with images, prices and unlock handlers. UnlockFighter checks the balance, spends zeni
 * through DataManager, refreshes the balance label and the matching item, and reports the outcome
 * in a message dialog.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShopView : View
{
	public Text zenie;

	public Transform itemListRoot;
	public GameObject shopItem;

	/// <summary>
	/// Order matches config records with a nonzero price, which LoadShopData relies on to pair
	/// items with records.
	/// </summary>
	private List<ShopItem> shopItemList;

	#region View implements
	public override void Setup (ViewParams viewParams)
	{
		zenie.text = string.Format ("x{0}", SingletonMono<DataManager>.I.zeni);
		InitShopItem ();
		LoadShopData ();
	}

	public override bool PreWalkIn ()
	{
		SingletonMono<UI2DManager>.I.ShowUI (UI2DManager.UI2D.SHOP);

		return base.PreWalkIn ();
	}

	public override void WalkedIn ()
	{
		// Turned off after the view walks in; the positions the layout last computed stay as they
		// are.
		itemListRoot.GetComponent<HorizontalLayoutGroup> ().enabled = false;
		itemListRoot.GetComponent<ContentSizeFitter> ().enabled = false;
		SingletonMono<AudioManager>.I.PlayMusic (MusicIndex.ARCADE);
		SingletonMono<GlobalGUI>.I.loadUIView.EndLoadView ();
	}

	public override void WalkedOut ()
	{
		SingletonMono<AudioManager>.I.StopMusic ();
	}
	#endregion

	#region Shop items
	private void LoadShopData ()
	{
		var fighterList = ConfigDataManager.configFighter.records;
		var fighterCount = fighterList.Count;
		var index = 0;
		// index counts only priced fighters, in step with InitShopItem; with prices 0, 100, 0,
		// 200, item 0 gets record 1 and item 1 gets record 3.
		for (var i = 0; i < fighterCount; i++) {
			// free fighters have no shop item
			if (fighterList[i].unlock_price == 0) {
				continue;
			}

			// Copied into a local so each click handler captures its own fighter index.
			var fighterIndex = i;
			var item = shopItemList[index];
			index++;

			item.IMG_FIGHTER.sprite =
				Resources.Load<Sprite> (string.Format ("UI/Intro/{0}", fighterList [i].image));
			item.fighterIndex = fighterIndex;

			if (!SingletonMono<DataManager>.I.IsUnlockCharacter (fighterList [i].name)) {
				item.SetUnlocked (false);
				// Cleared first so repeated Setups do not stack several handlers on one button.
				item.BTN_UNLOCK.onClick.RemoveAllListeners ();
				item.BTN_UNLOCK.onClick.AddListener (delegate() {
					SingletonMono<AudioManager>.I.PlaySound(MenuSoundIndex.CHOOSE);
					UnlockFighter (fighterIndex);
				});

				item.LBL_PRICE.text = string.Format ("x{0}", fighterList [i].unlock_price);
			} else {
				item.SetUnlocked (true);
			}
		}
	}

	private void InitShopItem ()
	{
		// Items are built once per view instance; later Setups only refresh their data.
		if (shopItemList != null) {
			return;
		}

		shopItemList = new List<ShopItem> ();
		var fighterList = ConfigDataManager.configFighter.records;
		var fighterCount = fighterList.Count;
		for (var i = 0; i < fighterCount; i++) {
			// free fighters have no shop item
			if (fighterList[i].unlock_price == 0) {
				continue;
			}

			var shopObj = UnityEngine.Object.Instantiate (shopItem);
			shopObj.transform.SetParent (itemListRoot);
			shopObj.transform.localScale = Vector3.one;

			shopItemList.Add (shopObj.GetComponent<ShopItem>());
		}
	}

	private void UnlockFighter (int fighterIndex)
	{
		var fighterConfig = ConfigDataManager.configFighter.records [fighterIndex];
		// A balance equal to the price is enough.
		if (SingletonMono<DataManager>.I.zeni >= fighterConfig.unlock_price) {
			SingletonMono<DataManager>.I.UnlockNewCharacter (fighterConfig.unlock_price,
				fighterConfig.name);

			zenie.text = string.Format ("x{0}", SingletonMono<DataManager>.I.zeni);

			var count = shopItemList.Count;
			for (var i = 0; i < count; i++) {
				// Looks up the item by fighter index, since item positions skip free fighters.
				if (shopItemList[i].fighterIndex == fighterIndex) {
					shopItemList[i].SetUnlocked (true);
				}
			}

			DialogManager.Show (DialogIndex.MessageDialog, new MessageDialogParams () {
				msg = "You have unlocked a new warrior!!"
			});
		} else {
			DialogManager.Show (DialogIndex.MessageDialog, new MessageDialogParams () {
				msg = "You don't have enough Zeni to unlock!!"
			});
		}
	}
	#endregion

	#region Click event
	public void OnIAP()
	{
		SingletonMono<AudioManager>.I.PlaySound (MenuSoundIndex.CHOOSE);
		SingletonMono<GlobalGUI>.I.loadUIView.StartLoadView (delegate {
			ViewManager.SwitchView (ViewIndex.IAPShopView);
		});
	}

	public void OnBack()
	{
		SingletonMono<AudioManager>.I.PlaySound (MenuSoundIndex.BACK);
		SingletonMono<GlobalGUI>.I.loadUIView.StartLoadView (delegate {
			ViewManager.BackEmptyWithView (ViewIndex.MenuView);
		});
	}
	#endregion
}
