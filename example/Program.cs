// Plays the engine's native side: objects are held as GC handles, arguments go in blocks of 8-byte slots.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Parse;
using Parse.Internal;
using UnityEngine;
using UnityEngine.Internal.Types;
using static System.Runtime.InteropServices.Marshal;
using static UnityEngine.Internal.Types.ParseAuthenticationProviderProxy;
using static UnityEngine.Internal.Types.ParseFieldOperationProxy;
using static UnityEngine.Internal.Types.ParsePlatformHooksProxy;
using static WinRTBridge.GCHandledObjects;

string Show(long handle)
{
    object value = GCHandleToObject(handle) is Task task ? ((dynamic)task).Result : GCHandleToObject(handle);
    return value is ParseFile.State state ? $"{state.Url}" : value is IEnumerable list && !(value is string) ? string.Join(", ", list.Cast<object>()) : $"{value}";
}

unsafe
{
    // Six slots fit the longest argument list used here: RequestAsync's uri, method, headers,
    // data, content type and token.
    long* slots = stackalloc long[6];
    foreach (ProxyTypeBase factory in new ProxyTypeBase[] { new ParseGeoPointFactory(), new ParseGeoDistanceFactory(), new CancellationTokenFactory(), new CancellationTokenRegistrationFactory() })
        Console.WriteLine(factory.CreateInstance());
    // The default token, which never cancels, is kept as one handle and written again into the
    // last slot of later async calls.
    long token = slots[0] = ObjectToGCHandle(new CancellationTokenFactory().CreateInstance());
    long auth = ObjectToGCHandle(new AnonymousAuthenticationProvider());
    // Interpolation runs left to right, so the provider signs in before Deauthenticate2, whose
    // void call comes back as a number.
    Console.WriteLine($"auth: {Show(GetAuthType(auth, slots))}; {Show(AuthenticateAsync2(auth, slots))}; {Deauthenticate2(auth, slots)}");
    // The restore data carries an id, so RestoreAuthentication2 gives true.
    slots[0] = ObjectToGCHandle(new Dictionary<string, object> { ["id"] = "example" });
    Console.WriteLine($"restored: {Show(RestoreAuthentication2(auth, slots))}");

    long increment = ObjectToGCHandle(new ParseIncrementOperation(2));
    // The slots follow Apply's parameters (old value, object, key), so 40.0 plus the increment's 2
    // prints 42.
    slots[0] = ObjectToGCHandle(40.0);
    slots[1] = ObjectToGCHandle(new ParseObject());
    // Strings go as pointers to unmanaged UTF-16 text, not as GC handles.
    slots[2] = (long)StringToHGlobalUni("score");
    Console.WriteLine($"increment: {Show(Apply2(increment, slots))}; {Show(Encode2(increment, slots))}");
    // Given its own handle as the previous operation, the increment merges with itself, so the
    // encoded amount is 2 + 2 = 4.
    slots[0] = increment;
    Console.WriteLine($"merged: {Show(Encode2(MergeWithPrevious2(increment, slots), slots))}");

    // SaveAsync reads the state, data stream, content type, progress and token in that order, and
    // the saved state prints as a file URL in the temp folder.
    slots[0] = ObjectToGCHandle(new ParseFile.State { Name = "hello.txt" });
    slots[1] = ObjectToGCHandle(new MemoryStream(new byte[] { 104, 105 }));
    // A zero slot passes null, so no progress is reported.
    slots[3] = 0;
    slots[4] = token;
    Console.WriteLine($"saved: {Show(ParseFileControllerProxy.SaveAsync2(ObjectToGCHandle(new ParseFileController(Path.GetTempPath())), slots))}");

    long hooks = ObjectToGCHandle(new PlatformHooks());
    // Initialize2 runs first, so ApplicationSettings is already set and its handle is non-zero;
    // before that it is null, which is handle 0.
    Console.WriteLine($"hooks: {Initialize2(hooks, slots)}; {GetApplicationSettings(hooks, slots) != 0}; {Show(GetSDKName(hooks, slots))}; {Show(GetOSVersion(hooks, slots))}; {Show(GetAppBuildVersion(hooks, slots))}; {Show(GetAppDisplayVersion(hooks, slots))}");
    if (args.Length > 0)
    {
        slots[0] = ObjectToGCHandle(new Uri(args[0]));
        slots[1] = (long)StringToHGlobalUni("GET");
        // Null headers, data and content type give a GET with no body.
        slots[2] = slots[3] = slots[4] = 0;
        slots[5] = token;
        Console.WriteLine($"request: {Show(RequestAsync2(hooks, slots))}");
        // UploadAsync has no method parameter, so the slots shift to null headers, a stream,
        // progress still 0 from above, and the token; it is sent as a POST.
        slots[1] = 0;
        slots[2] = ObjectToGCHandle(new MemoryStream(new byte[] { 104, 105 }));
        slots[4] = token;
        Console.WriteLine($"upload: {Show(UploadAsync2(hooks, slots))}");
    }
}

// Part 002, as the engine loads the scene and runs frames.
T Make<T>(string name) where T : Component => new GameObject(name).AddComponent<T>();
string[] products = { "skin_pumpkin_crab", "skin_ghost_crab" };
// Syncing against the local clock makes the offset about zero, so ServerTime tracks UtcNow.
MonoSingleton<TimeManager>.Instance.SyncServerTime(DateTime.UtcNow);
// The promotion has no expire date yet, so it counts as active and reports 0 seconds left until
// one is set.
MonoSingleton<PromotionManager>.Instance.promotions = new[] { new PromotionManager.Promotion { id = PromotionManager.HALLOWEEN_SKIN_OFFER_ID, productIds = products, durationHours = 24 } };
// An unlisted product would get an empty price string.
InAppStore.localizedPrices[products[0]] = "$0.99";
InAppStore.localizedPrices[products[1]] = "$1.99";
var offer = Make<HalloweenShellOfferPopUp>("HalloweenShellOfferPopUp");
offer.timeLeftText = Make<tk2dTextMesh>("TimeLeft");
offer.skinIAPItems = products.Select(id =>
{
    var item = Make<SkinIAPItem>(id);
    item.productId = id;
    item.titleText = Make<tk2dTextMesh>("Title");
    item.priceText = Make<tk2dTextMesh>("Price");
    return item;
}).ToArray();
offer.ShowPopUp();
foreach (SkinIAPItem item in offer.skinIAPItems)
    Console.WriteLine($"{item.titleText.text}: {item.priceText.text}");
Console.WriteLine(offer.timeLeftText.text);
// Each Update sent below sees an hour of frame time, three hours in all. ServerTime follows the
// wall clock and does not move with it.
Time.deltaTime = 3600f;
for (int frame = 0; frame < 3; frame++)
    offer.gameObject.SendMessage("Update");
Console.WriteLine(offer.timeLeftText.text);

var help = Make<HelpPopUp>("HelpPopUp");
help.autoLayout = Make<AutoVerticalLayout>("Layout");
// Resources.Load gives a blank object only if a HelpBanner.prefab file sits under
// Resources/Prefabs beside the program, and null otherwise.
help.bannerPrefabPath = "Prefabs/HelpBanner";
help.helpHeaderTextMeshPrefab = Make<tk2dTextMesh>("Header");
help.helpBodyTextMeshPrefab = Make<tk2dTextMesh>("Body");
help.helpSpritePrefab = Make<tk2dSprite>("Sprite");
help.helpCrabEvolutionDetailsPrefab = new GameObject("EvolutionDetails");
// Each list gets two entries, for example crab_1 and crab_2.
tk2dSpriteData[] Sprites(string name) => new[] { new tk2dSpriteData { spriteName = name + "_1" }, new tk2dSpriteData { spriteName = name + "_2" } };
help.helpCrabSpriteList = Sprites("crab");
help.helpQueenSpriteList = Sprites("queen");
help.helpQueenSkillSpriteList = Sprites("queen_skill");
help.helpAbilitiesSpriteList = Sprites("ability");
help.helpMutationsSpriteList = Sprites("mutation");
help.helpShopSpriteList = Sprites("shop");
help.helpGemsSpriteList = Sprites("gem");
help.helpTournamentSpriteList = Sprites("tournament");
help.helpSkillTreeSpriteList = Sprites("skill_tree");
// Start is sent by hand, as the engine would send it before the first frame.
help.gameObject.SendMessage("Start");
// Copies keep their prefab's name, so a copied text mesh prints as Header or Body.
for (int i = 0; i < help.autoLayout.transform.childCount; i++)
{
    GameObject child = help.autoLayout.transform.GetChild(i).gameObject;
    Vector3 position = child.transform.localPosition;
    // Prints a text mesh's text, else a sprite's name; a null prints as empty.
    Console.WriteLine($"{child.name} ({position.x}, {position.y}): {child.GetComponent<tk2dTextMesh>()?.text ?? child.GetComponent<tk2dSprite>()?.spriteName}");
}
