/*
 * Tests the actor list the way the editor uses it: rows are built from templates, opened from
 * actor elements, and written back out. MakeDefault builds the seven templates; AddNode(string)
 * copies the one a name matches; AddNode(XmlElement) reads every attribute. Save writes a row as
 * an actor element and Read turns an element back into a single row, so chaining them checks that
 * writing and reading agree. Tests that add rows by name first call MakeDefault and then Clear
 * before adding.
 */
using System;
using System.Linq;
using System.Xml;
using Xunit;

namespace ActorFileCreation.Tests
{
    // The jobs' cores, called as ViewModel calls them. One class, so the shared static
    // templates are never rebuilt by two tests at once.
    public class ActorListTests
    {
        //parses one element, as XmlDocument.Load gives it to AddNode
        private static XmlElement Element(string xml)
        {
            XmlDocument doc = new XmlDocument();
            // LoadXml throws on malformed text, so a typo in a test string fails the test here
            // rather than inside AddNode.
            doc.LoadXml(xml);
            return doc.DocumentElement;
        }

        //builds the actor element of one row as ViewModel.Save does
        private static XmlElement Save(ActorNode node)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement actor = doc.CreateElement("actor");
            doc.AppendChild(actor);
            // Child order follows the editor's save: actor attributes first, then collisionShape,
            // body and an optional behavior.
            node.actor.WriteActor(actor);
            XmlElement child = doc.CreateElement("collisionShape");
            actor.AppendChild(child);
            // The enum's ToString is used as the element name, so triangleMeshCollisionShape gives
            // <collisionShape><triangleMeshCollisionShape/></collisionShape>.
            child.AppendChild(doc.CreateElement(node.collision.ToString()));
            child = doc.CreateElement("body");
            actor.AppendChild(child);
            node.body.WriteBody(child);
            // A row with a null or empty behavior type gets no behavior element, which
            // SaveWritesWhatOpenReadsBack asserts for the collectible.
            if (!string.IsNullOrEmpty(node.behavior.type))
            {
                child = doc.CreateElement("behavior");
                actor.AppendChild(child);
                node.behavior.WriteBehavior(child);
            }
            return actor;
        }

        private static ActorNode Read(XmlElement actor)
        {
            ActorList list = new ActorList();
            list.AddNode(actor);
            // Single throws unless exactly one row was added, so every Read also checks that
            // AddNode added one node.
            return list.Single();
        }

        [Fact]
        public void OpenLevelShowsTheSevenTemplates()
        {
            ActorList list = new ActorList();
            list.MakeDefault();

            // Each entry is name, groupType and collision, in the order MakeDefault must produce
            // them.
            Assert.Equal(new[] { "RivalMarble CompetitorMarble autoSphereCollisionShape", "PlayerMarble CompetitorMarble autoSphereCollisionShape",
                "marble#007 CollectibleMarble autoSphereCollisionShape", "HealthPowerUp HealthPowerUp convexHullDecompositionCollisionShape",
                "StickyPowerUp StickyPowerUp convexHullDecompositionCollisionShape", "FloatPowerUp FloatPowerUp convexHullDecompositionCollisionShape",
                "Scenery StaticActor triangleMeshCollisionShape" }, list.Select(n => n.name + " " + n.actor.groupType + " " + n.collision));
        }

        [Fact]
        public void NextCopiesTheTemplateEachNameMatches()
        {
            ActorList list = new ActorList();
            list.MakeDefault();
            list.Clear();
            // Expected matches: "PlayerRival" copies RivalDefault rather than PlayerDefault, and
            // "Rock", which contains no template name, gets StaticDefault.
            foreach (string name in new[] { "RivalMarble2", "PlayerMarble", "marble#012", "HealthPowerUp3", "StickyPowerUp1", "FloatPowerUp2", "Rock", "PlayerRival" })
            {
                list.AddNode(name);
            }

            Assert.Equal(new[] { ActorList.RivalDefault, ActorList.PlayerDefault, ActorList.CollectibleDefault, ActorList.HealthPowerUpDefault,
                ActorList.StickyPowerUpDefault, ActorList.FloatPowerUpDefault, ActorList.StaticDefault, ActorList.RivalDefault }
                .Select(t => t.actor.groupType + " " + t.actor.team + " " + t.collision + " " + t.body.mass + " " + t.body.isStatic + " " + t.behavior.type),
                list.Select(n => n.actor.groupType + " " + n.actor.team + " " + n.collision + " " + n.body.mass + " " + n.body.isStatic + " " + n.behavior.type));
            // Body names are expected as "b" plus the row name for the rival, player and
            // PlayerRival rows, and as the bare name for the others.
            Assert.Equal(new[] { "bRivalMarble2", "bPlayerMarble", "marble#012", "HealthPowerUp3", "StickyPowerUp1", "FloatPowerUp2", "Rock", "bPlayerRival" },
                list.Select(n => n.body.name));
            Assert.Equal("RivalMarble2", list[0].actor.name);
            // The copied row takes its own name as entity, not the template's.
            Assert.Equal("RivalMarble2", list[0].actor.entity);
        }

        [Fact]
        public void OpenActorsReadsEveryValue()
        {
            // The lowercase type and the uppercase TRUE must still read as CompetitorMarble and
            // True.
            ActorNode node = Read(Element(
                "<actor name='Rival1' type='competitormarble' team='rival' entity='RivalMarble' focus='TRUE' maxSpeed='8'>" +
                "<collisionShape><convexHullDecompositionCollisionShape/></collisionShape>" +
                "<body name='bRival1' restitution='0.6' friction='0.5' mass='5.0' linearDamping='0.2' angularDamping='0.6'" +
                " ccdMotionThreshold='0.5' ccdSweptSphereRadius='0.4' static='true'/>" +
                "<behavior type='RivalBehavior' follow='PlayerMarble' camNode='Cam'/></actor>"));

            Assert.Equal("Rival1", node.name);
            Assert.Equal("Rival1 CompetitorMarble rival RivalMarble True 8",
                string.Join(" ", node.actor.name, node.actor.groupType, node.actor.team, node.actor.entity, node.actor.focus, node.actor.maxSpeed));
            Assert.Equal(CollisionType.convexHullDecompositionCollisionShape, node.collision);
            // mass must come back as the written text 5.0, not reformatted as 5.
            Assert.Equal("bRival1 0.6 0.5 5.0 0.2 0.6 0.5 0.4 True", string.Join(" ", node.body.name, node.body.restitution, node.body.friction,
                node.body.mass, node.body.linearDamping, node.body.angularDamping, node.body.ccdMotionThreshold, node.body.ccdSweptSphereRadius, node.body.isStatic));
            Assert.Equal("RivalBehavior PlayerMarble Cam", string.Join(" ", node.behavior.type, node.behavior.follow, node.behavior.camNode));
        }

        [Fact]
        public void SaveWritesWhatOpenReadsBack()
        {
            ActorList list = new ActorList();
            list.MakeDefault();
            list.Clear();
            list.AddNode("RivalMarble2");
            list.AddNode("marble#012");

            XmlElement rival = Save(list[0]);
            // Focus is written in lowercase and maxSpeed 8 comes from the rival template.
            Assert.Equal("RivalMarble2 CompetitorMarble rival RivalMarble2 false 8", string.Join(" ", rival.GetAttribute("name"),
                rival.GetAttribute("type"), rival.GetAttribute("team"), rival.GetAttribute("entity"), rival.GetAttribute("focus"), rival.GetAttribute("maxSpeed")));
            // The rival template's body is written without a static attribute.
            Assert.False(((XmlElement)rival.SelectSingleNode("body")).HasAttribute("static"));
            XmlElement marble = Save(list[1]);
            Assert.Null(marble.SelectSingleNode("behavior"));
            // The collectible template writes no maxSpeed attribute.
            Assert.False(marble.HasAttribute("maxSpeed"));

            foreach (ActorNode saved in list)
            {
                ActorNode read = Read(Save(saved));
                // Saving, reading and saving again must give identical XML, so any value AddNode
                // drops or changes shows up as a difference.
                Assert.Equal(Save(saved).OuterXml, Save(read).OuterXml);
            }
        }

        [Fact]
        public void SaveKeepsTeamNone()
        {
            ActorList list = new ActorList();
            list.MakeDefault();
            list.Clear();
            list.AddNode("HealthPowerUp3");

            // Team none must survive the round trip rather than come back as some other team.
            Assert.Equal(TeamType.none, Read(Save(list[0])).actor.team);
        }

        [Fact]
        public void OpenActorsErrorPaths()
        {
            // An unknown actor type must throw instead of producing a row.
            Assert.Throws<ArgumentException>(() => Read(Element("<actor name='a' type='Boulder'/>")));

            ActorNode node = new ActorNode("a");
            node.collision = CollisionType.triangleMeshCollisionShape;
            // boxShape is not a collision type, so the collision set just before must be left as
            // it was.
            node.CreateNode(Element("<actor name='a'><collisionShape><boxShape/></collisionShape></actor>"));
            Assert.Equal(CollisionType.triangleMeshCollisionShape, node.collision);
        }
    }
}
