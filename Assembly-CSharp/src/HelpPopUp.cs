/*
 * Builds the help page once on Start by queuing layout sections into an AutoVerticalLayout and
 * then asking it to create them. Each topic follows one pattern: a header, body text, often a
 * horizontal row of sprites from one of the sprite-data arrays, and sometimes more body text. A
 * small gap separates the parts and a big gap follows the topic. Text sections hold a localization
 * key and the Help sheet name, and are produced by CreateHeaderText or CreateBodyText through the
 * shared CreateText helper. The banner and the crab evolution details are whole prefabs with fixed
 * sizes.
 */
using UnityEngine;

public class HelpPopUp : PopUp
{
    /// <summary>
    /// Target layout; Start appends every section to it in page order, so reordering the calls in
    /// Start reorders the page.
    /// </summary>
    public AutoVerticalLayout autoLayout;

    /// <summary>
    /// Resources-relative path of the banner prefab. Resources.Load returns null if nothing is
    /// there, and the cast with as also gives null for an asset that is not a GameObject.
    /// </summary>
    [Path(PathAttribute.PresetPath.Resources)]
    public string bannerPrefabPath;

    /// <summary>
    /// Prefabs for text sections; headers and bodies differ only in which of these two is passed to
    /// CreateText.
    /// </summary>
    public tk2dTextMesh helpHeaderTextMeshPrefab;
    public tk2dTextMesh helpBodyTextMeshPrefab;
    /// <summary>
    /// Shared sprite prefab for every horizontal sprite row; each row pairs it with its own
    /// sprite-data array.
    /// </summary>
    public tk2dSprite helpSpritePrefab;

    public GameObject helpCrabEvolutionDetailsPrefab;

    /// <summary>
    /// Each of these arrays feeds exactly one sprite row in Start, under the topic its name
    /// matches.
    /// </summary>
    public tk2dSpriteData[] helpCrabSpriteList;
    public tk2dSpriteData[] helpQueenSpriteList;
    public tk2dSpriteData[] helpQueenSkillSpriteList;
    public tk2dSpriteData[] helpAbilitiesSpriteList;
    public tk2dSpriteData[] helpMutationsSpriteList;
    public tk2dSpriteData[] helpShopSpriteList;
    public tk2dSpriteData[] helpGemsSpriteList;
    public tk2dSpriteData[] helpTournamentSpriteList;
    public tk2dSpriteData[] helpSkillTreeSpriteList;

    public GameObject helpNumbersBodyPrefab;

    /// <summary>
    /// SMALL_SPACE separates parts within a topic and also serves as each sprite row's top and
    /// bottom margin; BIG_SPACE closes a topic.
    /// </summary>
    const float SMALL_SPACE = 30f;
    const float BIG_SPACE = 60f;

    /// <summary>
    /// Start runs once in the component's lifetime, so the page is assembled a single time.
    /// </summary>
    protected override void Start()
    {
        // banner
        autoLayout.sections.Add(new GameObjectLayoutSection()
        {
            gameObjectPrefab = Resources.Load(bannerPrefabPath) as GameObject,
            height = 496f,
            width = 948f,
        });
        // The banner above is added straight to sections with a fixed 948 by 496 size; the same
        // 948 width is used later for the crab evolution details.
        autoLayout.AppendSpace(SMALL_SPACE);

        // introduction
        autoLayout.AppendSection(CreateBodyText("help_introduction_body"));
        autoLayout.AppendSpace(BIG_SPACE);

        // crabs
        autoLayout.AppendSection(CreateHeaderText("help_crabs_header"));
        autoLayout.AppendSpace(SMALL_SPACE);
        autoLayout.AppendSection(CreateBodyText("help_crabs_body1"));
        autoLayout.AppendSpace(SMALL_SPACE);
        // Crab row: 70 by 70 sprites at scale 0.66, spaced 100 apart. The queen row below uses the
        // same settings.
        autoLayout.AppendSection(new tk2dSpriteHorizontalListLayoutSection()
        {
            spritePrefab = helpSpritePrefab,
            spriteWidth = 70f,
            spriteHeight = 70f,
            spacing = 100f,
            scale = 0.66f,
            marginTop = SMALL_SPACE,
            marginBottom = SMALL_SPACE,
            spriteDataList = helpCrabSpriteList
        });
        autoLayout.AppendSpace(SMALL_SPACE);
        autoLayout.AppendSection(CreateBodyText("help_crabs_body2"));
        autoLayout.AppendSpace(SMALL_SPACE);
        // The evolution details are a whole prefab, added directly like the banner, with a height
        // of 250.
        autoLayout.sections.Add(new GameObjectLayoutSection()
        {
            gameObjectPrefab = helpCrabEvolutionDetailsPrefab,
            height = 250f,
            width = 948f
        });
        autoLayout.AppendSpace(BIG_SPACE);

        // queens
        autoLayout.AppendSection(CreateHeaderText("help_queens_header"));
        autoLayout.AppendSpace(SMALL_SPACE);
        autoLayout.AppendSection(CreateBodyText("help_queens_body1"));
        autoLayout.AppendSpace(SMALL_SPACE);
        autoLayout.AppendSection(new tk2dSpriteHorizontalListLayoutSection()
        {
            spritePrefab = helpSpritePrefab,
            spriteWidth = 70f,
            spriteHeight = 70f,
            spacing = 100f,
            scale = 0.66f,
            marginTop = SMALL_SPACE,
            marginBottom = SMALL_SPACE,
            spriteDataList = helpQueenSpriteList,
        });
        autoLayout.AppendSpace(SMALL_SPACE);
        autoLayout.AppendSection(CreateBodyText("help_queens_body2"));
        autoLayout.AppendSpace(SMALL_SPACE);

        // The queen skill row is the only row that sets offsetX and offsetY, to -68 and 80.
        autoLayout.AppendSection(new tk2dSpriteHorizontalListLayoutSection()
        {
            spritePrefab = helpSpritePrefab,
            spriteWidth = 138f,
            spriteHeight = 138f,
            spacing = 30f,
            scale = 1f,
            marginTop = SMALL_SPACE,
            marginBottom = SMALL_SPACE,
            spriteDataList = helpQueenSkillSpriteList,
            offsetY = 80f,
            offsetX = -68f,
        });


        autoLayout.AppendSpace(SMALL_SPACE);
        autoLayout.AppendSection(CreateBodyText("help_queens_body3"));
        autoLayout.AppendSpace(BIG_SPACE);

        // abilities
        autoLayout.AppendSection(CreateHeaderText("help_abilities_header"));
        autoLayout.AppendSpace(SMALL_SPACE);
        autoLayout.AppendSection(CreateBodyText("help_abilities_body"));
        autoLayout.AppendSpace(SMALL_SPACE);
        // Abilities use the largest sprites, 155 by 155 at scale 0.775, with 30 spacing.
        autoLayout.AppendSection(new tk2dSpriteHorizontalListLayoutSection()
        {
            spritePrefab = helpSpritePrefab,
            spriteWidth = 155f,
            spriteHeight = 155f,
            spacing = 30f,
            scale = 0.775f,
            marginTop = SMALL_SPACE,
            marginBottom = SMALL_SPACE,
            spriteDataList = helpAbilitiesSpriteList
        });
        autoLayout.AppendSpace(BIG_SPACE);

        // mutations
        autoLayout.AppendSection(CreateHeaderText("help_mutations_header"));
        autoLayout.AppendSpace(SMALL_SPACE);
        autoLayout.AppendSection(CreateBodyText("help_mutations_body1"));
        autoLayout.AppendSpace(SMALL_SPACE);
        autoLayout.AppendSection(new tk2dSpriteHorizontalListLayoutSection()
        {
            spritePrefab = helpSpritePrefab,
            spriteWidth = 138f,
            spriteHeight = 138f,
            spacing = 50f,
            scale = 1f,
            marginTop = SMALL_SPACE,
            marginBottom = SMALL_SPACE,
            spriteDataList = helpMutationsSpriteList
        });
        autoLayout.AppendSpace(SMALL_SPACE);
        autoLayout.AppendSection(CreateBodyText("help_mutations_body2"));
        autoLayout.AppendSpace(BIG_SPACE);

        // shop
        autoLayout.AppendSection(CreateHeaderText("help_shop_header"));
        autoLayout.AppendSpace(SMALL_SPACE);
        autoLayout.AppendSection(CreateBodyText("help_shop_body"));
        autoLayout.AppendSpace(SMALL_SPACE);
        autoLayout.AppendSection(new tk2dSpriteHorizontalListLayoutSection()
        {
            spritePrefab = helpSpritePrefab,
            spriteWidth = 138f,
            spriteHeight = 138f,
            spacing = 50f,
            scale = 1f,
            marginTop = SMALL_SPACE,
            marginBottom = SMALL_SPACE,
            spriteDataList = helpShopSpriteList
        });
        autoLayout.AppendSpace(BIG_SPACE);

        // gems
        autoLayout.AppendSection(CreateHeaderText("help_gems_header"));
        autoLayout.AppendSpace(SMALL_SPACE);
        autoLayout.AppendSection(CreateBodyText("help_gems_body"));
        autoLayout.AppendSpace(SMALL_SPACE);
        // Gems use spacing 30 like the queen skills. The mutation, shop, tournament and skill tree
        // rows use 50, with 138 sprites at scale 1 like this one.
        autoLayout.AppendSection(new tk2dSpriteHorizontalListLayoutSection()
        {
            spritePrefab = helpSpritePrefab,
            spriteWidth = 138f,
            spriteHeight = 138f,
            spacing = 30f,
            scale = 1f,
            marginTop = SMALL_SPACE,
            marginBottom = SMALL_SPACE,
            spriteDataList = helpGemsSpriteList
        });
        autoLayout.AppendSpace(BIG_SPACE);

        // tournament
        autoLayout.AppendSection(CreateHeaderText("help_tournament_header"));
        autoLayout.AppendSpace(SMALL_SPACE);
        autoLayout.AppendSection(CreateBodyText("help_tournament_body1"));
        autoLayout.AppendSpace(SMALL_SPACE);
        autoLayout.AppendSection(new tk2dSpriteHorizontalListLayoutSection()
        {
            spritePrefab = helpSpritePrefab,
            spriteWidth = 138f,
            spriteHeight = 138f,
            spacing = 50f,
            scale = 1f,
            marginTop = SMALL_SPACE,
            marginBottom = SMALL_SPACE,
            spriteDataList = helpTournamentSpriteList
        });
        autoLayout.AppendSpace(SMALL_SPACE);
        autoLayout.AppendSection(CreateBodyText("help_tournament_body2"));
        autoLayout.AppendSpace(BIG_SPACE);

        // skill tree
        autoLayout.AppendSection(CreateHeaderText("help_skilltree_header"));
        autoLayout.AppendSpace(SMALL_SPACE);
        autoLayout.AppendSection(CreateBodyText("help_skilltree_body1"));
        autoLayout.AppendSpace(SMALL_SPACE);
        autoLayout.AppendSection(new tk2dSpriteHorizontalListLayoutSection()
        {
            spritePrefab = helpSpritePrefab,
            spriteWidth = 138f,
            spriteHeight = 138f,
            spacing = 50f,
            scale = 1f,
            marginTop = SMALL_SPACE,
            marginBottom = SMALL_SPACE,
            spriteDataList = helpSkillTreeSpriteList
        });
        autoLayout.AppendSpace(SMALL_SPACE);
        autoLayout.AppendSection(CreateBodyText("help_skilltree_body2"));
        autoLayout.AppendSpace(BIG_SPACE);

        // number definitions
        autoLayout.AppendSection(CreateHeaderText("help_numbers_header"));
        autoLayout.AppendSpace(SMALL_SPACE);
        autoLayout.AppendSection(CreateBodyText("help_numbers_body"));
        autoLayout.AppendSpace(SMALL_SPACE);

        // Builds the sections queued above; it stays after the last append so the whole list is in
        // place.
        autoLayout.CreateSections();
    }

    /// <summary>
    /// Header text from the Help sheet, anchored upper left unless overridden; Start passes only
    /// the key.
    /// </summary>
    AutoLayoutSection CreateHeaderText(string localizationId, string localizationSheetName = "Help", TextAnchor textAnchor = TextAnchor.UpperLeft)
    {
        return CreateText(helpHeaderTextMeshPrefab, localizationId, localizationSheetName, textAnchor);
    }

    /// <summary>
    /// Same as CreateHeaderText but with the body prefab, so both kinds share one construction
    /// path.
    /// </summary>
    AutoLayoutSection CreateBodyText(string localizationId, string localizationSheetName = "Help", TextAnchor textAnchor = TextAnchor.UpperLeft)
    {
        return CreateText(helpBodyTextMeshPrefab, localizationId, localizationSheetName, textAnchor);
    }

    /// <summary>
    /// Returns a new section object on each call, so no two places in the page share one. It is
    /// flagged as localized and holds the key and sheet name instead of literal text.
    /// </summary>
    AutoLayoutSection CreateText(tk2dTextMesh textMeshPrefab, string localizationId, string localizationSheetName = "Help", TextAnchor textAnchor = TextAnchor.UpperLeft)
    {
        return new tk2dTextMeshLayoutSection()
        {
            textMeshPrefab = textMeshPrefab,
            textAnchor = textAnchor,
            isLocalizedText = true,
            localizationId = localizationId,
            localizationSheetName = localizationSheetName,
        };
    }
}
