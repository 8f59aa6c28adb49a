/// <summary>
/// The screens of the main scene; each is the object of the same name.
/// </summary>
public enum ViewIndex
{
    MenuView,
    SelectModeView,
    ArcadeView,
    VersusView,
    PrepareFightView,
    ShopView,
    IAPShopView,
    SettingView,
    CreditView,
    TutorialView,
    RewardView,
    UnlockFighterView
}
