/*
 * Builds the sample tree by hand: folder nodes go straight into a Nodes collection and hold no
 * item, while every item goes through hkAssetViewer.AddItem, which records its node by item.
 * Adding the same hkBaseNode instance again marks all its nodes as multi-referenced. The viewer
 * must already exist, since its tree view is filled in place.
 */
using System;
using System.Windows.Forms;

namespace LanroRen
{
    /// <summary>
    /// Fills a viewer with a small asset tree: two characters with behaviors, states, clips, a
    /// blend, a transition, an event and a variable; IdleClip is shown at two places, FootIK is an
    /// invalid custom modifier with parameters, and Run has active notes.
    /// </summary>
    public static class hkSampleAssets
    {
        public static void Fill(hkAssetViewer av)
        {
            // Folders added here or to Nodes skip AddItem, so they are never recorded and never
            // get the multi-reference signifier.
            TreeNodeCollection root = av.GetCurrentTreeView().Nodes;
            AssetViewerTreeNode characters = new AssetViewerTreeNode("Characters");
            root.Add(characters);

            // A node's Text is built when the node is made and again only when MultiRef is set, so
            // a description set after AddItem would not show.
            hkBaseNode hero = new hkBaseNode("Hero", "Character");
            hero.Description = "Player character";
            AssetViewerTreeNode heroNode = av.AddItem(characters, hero);
            AssetViewerTreeNode behaviors = new AssetViewerTreeNode("Behaviors");
            heroNode.Nodes.Add(behaviors);
            AssetViewerTreeNode heroBehavior = av.AddItem(behaviors, new hkBaseNode("HeroBehavior", "BehaviorGraph"));
            // Kept in a variable because the same instance is added under Patrol as well; the
            // viewer looks items up by reference, so a new IdleClip object would not count as the
            // same item.
            hkBaseNode idleClip = new hkBaseNode("IdleClip", "Clip");
            AssetViewerTreeNode idle = av.AddItem(heroBehavior, new hkBaseNode("Idle", "State"));
            av.AddItem(idle, idleClip);
            hkBaseNode run = new hkBaseNode("Run", "State");
            run.NotesPopUpAutomatically = true;
            AssetViewerTreeNode runNode = av.AddItem(heroBehavior, run);
            AssetViewerTreeNode runBlend = av.AddItem(runNode, new hkBaseNode("RunBlend", "Blend"));
            av.AddItem(runBlend, new hkBaseNode("RunFast", "Clip"));
            av.AddItem(runBlend, new hkBaseNode("RunSlow", "Clip"));
            // Made invalid, with footHeight and runWeight as its parameters in that order.
            av.AddItem(runNode, new hkCustomNode("FootIK", "CustomModifier", false, "footHeight", "runWeight"));
            av.AddItem(heroBehavior, new hkBaseNode("IdleToRun", "Transition"));
            AssetViewerTreeNode events = new AssetViewerTreeNode("Events");
            heroNode.Nodes.Add(events);
            av.AddItem(events, new hkBaseNode("Jump", "Event"));
            AssetViewerTreeNode variables = new AssetViewerTreeNode("Variables");
            heroNode.Nodes.Add(variables);
            av.AddItem(variables, new hkBaseNode("Speed", "FloatVariable"));

            AssetViewerTreeNode villainNode = av.AddItem(characters, new hkBaseNode("Villain", "Character"));
            AssetViewerTreeNode villainBehavior = av.AddItem(villainNode, new hkBaseNode("VillainBehavior", "BehaviorGraph"));
            AssetViewerTreeNode patrol = av.AddItem(villainBehavior, new hkBaseNode("Patrol", "State"));
            // IdleClip now has two nodes, so both Idle's and Patrol's nodes get MultiRef and read
            // "IdleClip [+]".
            av.AddItem(patrol, idleClip);
            av.AddItem(patrol, new hkBaseNode("WalkClip", "Clip"));

            AssetViewerTreeNode animations = new AssetViewerTreeNode("Animations");
            root.Add(animations);
            av.AddItem(animations, new hkBaseNode("hero_run", "Animation"));

            characters.Expand();
            // No click has happened yet, so the current character is set here; later clicks reset
            // it by walking up to the nearest Character item.
            av.CurrentCharacter = heroNode;
        }
    }
}
