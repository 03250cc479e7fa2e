/*
 * Models the actors of a game level and moves them between XML files and a WPF editor. An
 * ActorNode bundles an Actor (identity, type, team), a Body (physics values kept as text), a
 * Behavior and a collision shape. Each part can fill itself from an XML element, write itself back
 * to one, and copy another of its kind. ActorList is an observable collection for binding that
 * shares static template nodes built by MakeDefault; AddNode picks a template by name pattern and
 * copies it into a fresh node. The converters turn the enums into their integer positions for
 * combo boxes and back.
 */
using System;
using System.Collections.ObjectModel;
using System.Xml;
using System.Windows.Data;
using System.Globalization;

namespace ActorFileCreation
{
    /// <summary>
    /// One actor entry as edited and saved. The name given at construction also becomes the actor's
    /// name and entity and the body's name until a copy or a file read changes them. The
    /// constructor does not set collision, so it starts at autoSphereCollisionShape, the enum's
    /// first member.
    /// </summary>
    public class ActorNode
    {
        public string name { get; set; }
        public Actor actor { get; set; }
        public CollisionType collision { get; set; }
        public Body body { get; set; }
        public Behavior behavior { get; set; }

        public ActorNode(string vName)
        {
            name = vName;
            // Each node gets its own Actor, Body and Behavior objects, so copying into one node
            // never alters another.
            actor = new Actor(name);
            body = new Body(name);
            behavior = new Behavior();
        }

        //copies the content of one node into another.
        public void CopyNode(ActorNode source, string name)
        {
            // Each part copies field by field into this node's own objects, so no Actor, Body or
            // Behavior is shared with the source, and later edits to one do not reach the other.
            // The actor's name and entity are not copied, so the node keeps its own.
            actor.CopyActor(source.actor);
            body.CopyBody(source.body);
            // collision is a plain enum value, so it is always overwritten by the source's shape.
            collision = source.collision;
            behavior.CopyBehavior(source.behavior);
        }

        //initializes a node based on an XmlNode structure from a file
        public void CreateNode(XmlElement node)
        {
            // Attributes on the actor element are read first. Child elements then fill the body,
            // behavior and collision shape in whatever order they appear. A child with any other
            // tag is ignored, and a repeated tag is applied again over the earlier one.
            actor.CreateActor(node);

            // Only element children are read, so a comment inside an actor is skipped.
            foreach (XmlElement child_node in node.SelectNodes("*"))
            {
                switch (child_node.Name)
                {
                    case "body":
                        body.CreateBody(child_node);
                        break;
                    case "behavior":
                        behavior.CreateBehavior(child_node);
                        break;
                    case "collisionShape":
                        // The shape is named by the tag of the first child, for example
                        // <collisionShape><triangleMeshCollisionShape/></collisionShape>, which is
                        // the form Save writes. The comparisons are case-sensitive. A tag matching
                        // no member leaves collision as it was. An empty collisionShape has no
                        // FirstChild, so this lookup throws.
                        if (child_node.FirstChild.Name == CollisionType.autoSphereCollisionShape.ToString())
                        {
                            collision = CollisionType.autoSphereCollisionShape;
                            break;
                        }

                        if (child_node.FirstChild.Name == CollisionType.convexHullDecompositionCollisionShape.ToString())
                        {
                            collision = CollisionType.convexHullDecompositionCollisionShape;
                        }
                        else if (child_node.FirstChild.Name == CollisionType.triangleMeshCollisionShape.ToString())
                        {
                            collision = CollisionType.triangleMeshCollisionShape;
                        }
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Integer values follow declaration order from 0, and the converters below hand these integers
    /// to combo boxes. Reordering or inserting members changes which entry a stored index means.
    /// The member names are also the text written to and parsed from the type attribute.
    /// </summary>
    public enum ActorType
    {
        CompetitorMarble,
        CollectibleMarble,
        HealthPowerUp,
        FloatPowerUp,
        StickyPowerUp,
        StaticActor
    }

    /// <summary>
    /// Member names double as XML tag names. Save writes the chosen member as an empty element
    /// inside collisionShape, and CreateNode compares the first child's tag against these names, so
    /// renaming a member changes the file format.
    /// </summary>
    public enum CollisionType
    {
        autoSphereCollisionShape,
        convexHullDecompositionCollisionShape,
        triangleMeshCollisionShape
    }

    /// <summary>
    /// Written to the team attribute by name. none is the value a new Actor starts with, and
    /// WriteActor never writes it.
    /// </summary>
    public enum TeamType
    {
        friend,
        rival,
        target,
        none
    }

    public enum BehaviorType
    {
        PlayerBehavior,
        RivalBehavior
    }

    /// <summary>
    /// Used in place of bool for focus and isStatic so they go through BoolEnumtoIntConverter like
    /// the other enums. False is 0 and is therefore the value of any unset field.
    /// </summary>
    public enum BoolType
    {
        False,
        True
    }

    /// <summary>
    /// Actor-level attributes of one entry. groupType and focus start at CompetitorMarble and
    /// False, their zero members, until set. maxSpeed is kept as raw text with no number check.
    /// </summary>
    public class Actor
    {
        public string name { get; set; }
        public ActorType groupType { get; set; }
        public TeamType team { get; set; }
        public string entity { get; set; }
        public BoolType focus { get; set; }
        public string maxSpeed { get; set; }

        public Actor(string vName)
        {
            name = vName;
            entity = vName;
            team = TeamType.none;
        }

        //copies the content of one Actor into another
        public void CopyActor(Actor source)
        {
            // An enum's ToString gives a member name or a number and is never empty, so team,
            // groupType and focus are always taken from the source. Only maxSpeed is skipped, when
            // the source's is null or empty. name and entity are left alone.
            if (!string.IsNullOrEmpty(source.team.ToString()))
            {
                team = source.team;
            }

            if (!string.IsNullOrEmpty(source.groupType.ToString()))
            {
                groupType = source.groupType;
            }

            if (!string.IsNullOrEmpty(source.focus.ToString()))
            {
                focus = source.focus;
            }

            if (!string.IsNullOrEmpty(source.maxSpeed))
            {
                maxSpeed = source.maxSpeed;
            }
        }

        //create an actor from an xmlnode from an input file
        public void CreateActor(XmlElement node)
        {

            // Each attribute is optional; a missing one leaves its field as it was, so entity
            // stays equal to the constructor's name. Enum attributes are parsed ignoring case, so
            // team="Rival" gives TeamType.rival. A value that is neither a member name nor a
            // number makes Enum.Parse throw.
            if (node.GetAttributeNode("name") != null)
            {
                name = node.GetAttributeNode("name").Value;
            }

            if (node.GetAttributeNode("type") != null)
            {
                groupType = (ActorType)Enum.Parse(typeof(ActorType), node.GetAttributeNode("type").Value, true);
            }

            if (node.GetAttributeNode("team") != null)
            {
                team = (TeamType)Enum.Parse(typeof(TeamType), node.GetAttributeNode("team").Value, true);
            }

            if (node.GetAttributeNode("entity") != null)
            {
                entity = node.GetAttributeNode("entity").Value;
            }

            if (node.GetAttributeNode("focus") != null)
            {
                // WriteActor stores focus as lowercase "true" or "false", and the case-insensitive
                // parse maps both back to BoolType.
                focus = (BoolType)Enum.Parse(typeof(BoolType), node.GetAttributeNode("focus").Value, true);
            }

            if (node.GetAttributeNode("maxSpeed") != null)
            {
                maxSpeed = node.GetAttributeNode("maxSpeed").Value;
            }
        }

        //write an actor xmlnode with the actor's variables to a file
        public void WriteActor(XmlElement node)
        {
            // Attributes are set on an element the caller has already created and attached. String
            // fields are written only when non-empty, so a null maxSpeed leaves no attribute and
            // stays null on reload.
            if (!string.IsNullOrEmpty(name))
            {
                node.SetAttribute("name", name);
            }

            // Always true for an enum, so type is written for every actor, including the default
            // CompetitorMarble.
            if (!string.IsNullOrEmpty(groupType.ToString()))
            {
                node.SetAttribute("type", groupType.ToString());
            }

            // Team is left out when it is none. On reload the attribute is missing and team stays
            // none, as a new Actor starts.
            if (!string.IsNullOrEmpty(team.ToString()) && team != TeamType.none)
            {
                node.SetAttribute("team", team.ToString());
            }

            if (!string.IsNullOrEmpty(entity))
            {
                node.SetAttribute("entity", entity);
            }

            if (!string.IsNullOrEmpty(focus.ToString()))
            {
                // Lowercased, so the file holds focus="true" or focus="false".
                node.SetAttribute("focus", focus.ToString().ToLower());
            }

            if (!string.IsNullOrEmpty(maxSpeed))
            {
                node.SetAttribute("maxSpeed", maxSpeed);
            }
        }
    }

    /// <summary>
    /// Physics values of one entry, each kept as the text read from or written to the file, so any
    /// number format passes through unchanged. isStatic starts at False.
    /// </summary>
    public class Body
    {
        public string name { get; set; }
        public string restitution { get; set; }
        public string friction { get; set; }
        public string mass { get; set; }
        public string linearDamping { get; set; }
        public string angularDamping { get; set; }
        public string ccdMotionThreshold { get; set; }
        public string ccdSweptSphereRadius { get; set; }
        public BoolType isStatic { get; set; }

        public Body(string vName)
        {
            name = vName;
        }

        //copies the contents of one body into another
        public void CopyBody(Body source)
        {
            // Only non-empty source strings overwrite. A template without linearDamping, such as
            // the power-ups, leaves the target's own value in place. isStatic is an enum and is
            // always copied. name is not copied, so the target keeps its body name.
            if (!string.IsNullOrEmpty(source.restitution))
            {
                restitution = source.restitution;
            }

            if (!string.IsNullOrEmpty(source.friction))
            {
                friction = source.friction;
            }

            if (!string.IsNullOrEmpty(source.mass))
            {
                mass = source.mass;
            }

            if (!string.IsNullOrEmpty(source.linearDamping))
            {
                linearDamping = source.linearDamping;
            }

            if (!string.IsNullOrEmpty(source.angularDamping))
            {
                angularDamping = source.angularDamping;
            }

            if (!string.IsNullOrEmpty(source.ccdMotionThreshold))
            {
                ccdMotionThreshold = source.ccdMotionThreshold;
            }

            if (!string.IsNullOrEmpty(source.ccdSweptSphereRadius))
            {
                ccdSweptSphereRadius = source.ccdSweptSphereRadius;
            }

            if (!string.IsNullOrEmpty(source.isStatic.ToString()))
            {
                isStatic = source.isStatic;
            }
        }

        //create a body from an xmlnode from an input file
        public void CreateBody(XmlElement node)
        {
            // Missing attributes leave fields unchanged. In the file, isStatic is stored under the
            // attribute static. An unknown value there makes Enum.Parse throw.
            if (node.GetAttributeNode("name") != null)
            {
                name = node.GetAttributeNode("name").Value;
            }

            if (node.GetAttributeNode("restitution") != null)
            {
                restitution = node.GetAttributeNode("restitution").Value;
            }

            if (node.GetAttributeNode("friction") != null)
            {
                friction = node.GetAttributeNode("friction").Value;
            }

            if (node.GetAttributeNode("mass") != null)
            {
                mass = node.GetAttributeNode("mass").Value;
            }

            if (node.GetAttributeNode("linearDamping") != null)
            {
                linearDamping = node.GetAttributeNode("linearDamping").Value;
            }

            if (node.GetAttributeNode("angularDamping") != null)
            {
                angularDamping = node.GetAttributeNode("angularDamping").Value;
            }

            if (node.GetAttributeNode("ccdMotionThreshold") != null)
            {
                ccdMotionThreshold = node.GetAttributeNode("ccdMotionThreshold").Value;
            }

            if (node.GetAttributeNode("ccdSweptSphereRadius") != null)
            {
                ccdSweptSphereRadius = node.GetAttributeNode("ccdSweptSphereRadius").Value;
            }

            if (node.GetAttributeNode("static") != null)
            {
                isStatic = (BoolType)Enum.Parse(typeof(BoolType), node.GetAttributeNode("static").Value, true);
            }
        }

        //write all the body's variables into the xmlnode to be saved to an output file
        public void WriteBody(XmlElement node)
        {
            // Each non-empty string becomes an attribute of the same name; isStatic is the one
            // field written under a different name, static.
            if (!string.IsNullOrEmpty(name))
            {
                node.SetAttribute("name", name);
            }

            if (!string.IsNullOrEmpty(restitution))
            {
                node.SetAttribute("restitution", restitution);
            }

            if (!string.IsNullOrEmpty(friction))
            {
                node.SetAttribute("friction", friction);
            }

            if (!string.IsNullOrEmpty(mass))
            {
                node.SetAttribute("mass", mass);
            }

            if (!string.IsNullOrEmpty(linearDamping))
            {
                node.SetAttribute("linearDamping", linearDamping);
            }

            if (!string.IsNullOrEmpty(angularDamping))
            {
                node.SetAttribute("angularDamping", angularDamping);
            }

            if (!string.IsNullOrEmpty(ccdMotionThreshold))
            {
                node.SetAttribute("ccdMotionThreshold", ccdMotionThreshold);
            }

            if (!string.IsNullOrEmpty(ccdSweptSphereRadius))
            {
                node.SetAttribute("ccdSweptSphereRadius", ccdSweptSphereRadius);
            }

            // static is written only for True, as "true". An absent attribute reloads as False,
            // the default, so both values round-trip.
            if (!string.IsNullOrEmpty(isStatic.ToString()) && isStatic != BoolType.False)
            {
                node.SetAttribute("static", isStatic.ToString().ToLower());
            }
        }
    }

    /// <summary>
    /// Optional behaviour settings kept as plain strings. The implicit constructor sets none of
    /// them, and Save writes a behavior element only when type is non-empty.
    /// </summary>
    public class Behavior
    {
        public string type { get; set; }
        public string follow { get; set; }
        public string camNode { get; set; }

        //copies the contents of one behavior into another
        public void CopyBehavior(Behavior source)
        {
            // Non-empty source values overwrite. For example, the rival template's follow of
            // PlayerMarble reaches each rival copy, while camNode, which is unset on that
            // template, stays null.
            if (!string.IsNullOrEmpty(source.type))
            {
                type = source.type;
            }

            if (!string.IsNullOrEmpty(source.camNode))
            {
                camNode = source.camNode;
            }

            if (!string.IsNullOrEmpty(source.follow))
            {
                follow = source.follow;
            }

        }

        //create a behavior from an xmlnode from an input file
        public void CreateBehavior(XmlElement node)
        {
            // Missing attributes leave fields unchanged. type is taken as free text and is not
            // checked against BehaviorType.
            if (node.GetAttributeNode("type") != null)
            {
                type = node.GetAttributeNode("type").Value;
            }

            if (node.GetAttributeNode("follow") != null)
            {
                follow = node.GetAttributeNode("follow").Value;
            }

            if (node.GetAttributeNode("camNode") != null)
            {
                camNode = node.GetAttributeNode("camNode").Value;
            }

        }

        //write all the behavior's variables into the xmlnode to be saved to an output file
        public void WriteBehavior(XmlElement node)
        {
            // Null or empty strings are left out, so only the values that are set appear as
            // attributes.
            if (!string.IsNullOrEmpty(type))
            {
                node.SetAttribute("type", type);
            }

            if (!string.IsNullOrEmpty(camNode))
            {
                node.SetAttribute("camNode", camNode);
            }

            if (!string.IsNullOrEmpty(follow))
            {
                node.SetAttribute("follow", follow);
            }

        }
    }

    /// <summary>
    /// The list bound to the editor; because it is observable, bound views see each Add and Clear.
    /// The seven template nodes are static, so every ActorList shares them and they stay set after
    /// the list is cleared. AddNode(string) reads them, so MakeDefault must run first; otherwise
    /// CopyNode gets a null source and throws.
    /// </summary>
    public class ActorList : ObservableCollection<ActorNode>
    {
        public static ActorNode RivalDefault
        {
            get;
            set;
        }

        public static ActorNode PlayerDefault
        {
            get;
            set;
        }

        public static ActorNode CollectibleDefault
        {
            get;
            set;
        }

        public static ActorNode HealthPowerUpDefault
        {
            get;
            set;
        }

        public static ActorNode FloatPowerUpDefault
        {
            get;
            set;
        }

        public static ActorNode StickyPowerUpDefault
        {
            get;
            set;
        }

        public static ActorNode StaticDefault
        {
            get;
            set;
        }
        //make a default player Actor node to be used when not using default.actors
        private void MakeDefaultPlayer()
        {
            // A new object replaces any earlier PlayerDefault, so nodes already copied from the
            // old template are unaffected.
            PlayerDefault = new ActorNode("PlayerMarble");

            PlayerDefault.collision = CollisionType.autoSphereCollisionShape;
            PlayerDefault.actor.groupType = ActorType.CompetitorMarble;
            PlayerDefault.actor.team = TeamType.friend;
            PlayerDefault.actor.entity = PlayerDefault.name;
            PlayerDefault.actor.focus = BoolType.True;
            PlayerDefault.actor.maxSpeed = "10";
            PlayerDefault.body.restitution = "0.3";
            PlayerDefault.body.friction = "0.3";
            PlayerDefault.body.mass = "1.0";
            PlayerDefault.body.linearDamping = "0.2";
            PlayerDefault.body.angularDamping = "0.6";
            PlayerDefault.body.ccdSweptSphereRadius = "0.04";
            PlayerDefault.body.ccdMotionThreshold = "0.2";
            PlayerDefault.body.isStatic = BoolType.False;
            // Of the templates built here, only the player gets a camNode.
            PlayerDefault.behavior.type = "PlayerBehavior";
            PlayerDefault.behavior.camNode = "PlayerCam";
        }

        //make a default rival Actor node to be used when not using default.actors
        private void MakeDefaultRival()
        {
            RivalDefault = new ActorNode("RivalMarble");

            RivalDefault.collision = CollisionType.autoSphereCollisionShape;
            RivalDefault.actor.groupType = ActorType.CompetitorMarble;
            RivalDefault.actor.team = TeamType.rival;
            RivalDefault.actor.entity = RivalDefault.name;
            RivalDefault.actor.focus = BoolType.False;
            RivalDefault.actor.maxSpeed = "8";
            RivalDefault.body.restitution = "0.6";
            RivalDefault.body.friction = "0.5";
            RivalDefault.body.mass = "5.0";
            RivalDefault.body.linearDamping = "0.2";
            RivalDefault.body.angularDamping = "0.6";
            RivalDefault.body.ccdSweptSphereRadius = "0.5";
            RivalDefault.body.ccdMotionThreshold = "0.5";
            RivalDefault.body.isStatic = BoolType.False;
            RivalDefault.behavior.type = "RivalBehavior";
            // follow holds the player template's name, and every rival copy inherits it through
            // CopyBehavior.
            RivalDefault.behavior.follow = "PlayerMarble";
        }

        //make a default collectible Actor node to be used when not using default.actors
        private void MakeDefaultCollectible()
        {
            // Named with the marble# text that AddNode(string) uses to pick this template. No
            // behavior type is set, so Save writes no behavior element for collectible copies.
            CollectibleDefault = new ActorNode("marble#007");

            CollectibleDefault.collision = CollisionType.autoSphereCollisionShape;
            CollectibleDefault.actor.groupType = ActorType.CollectibleMarble;
            CollectibleDefault.actor.team = TeamType.target;
            CollectibleDefault.actor.entity = CollectibleDefault.name;
            CollectibleDefault.actor.focus = BoolType.False;
            CollectibleDefault.body.restitution = "0.6";
            CollectibleDefault.body.friction = "0.5";
            CollectibleDefault.body.mass = "0.00000001";
            CollectibleDefault.body.ccdMotionThreshold = "0.15";
            CollectibleDefault.body.ccdSweptSphereRadius = "0.1";
            CollectibleDefault.body.isStatic = BoolType.False;
        }

        //make a default health powerup Actor node to be used when not using default.actors
        private void MakeDefaultHealthPowerUp()
        {
            // The three power-up templates differ only in name and groupType. Each is static and
            // has no maxSpeed or behavior type, so saved power-ups carry no behavior element.
            HealthPowerUpDefault = new ActorNode("HealthPowerUp");

            HealthPowerUpDefault.collision = CollisionType.convexHullDecompositionCollisionShape;
            HealthPowerUpDefault.actor.entity = HealthPowerUpDefault.name;
            HealthPowerUpDefault.actor.groupType = ActorType.HealthPowerUp;
            HealthPowerUpDefault.actor.team = TeamType.none;
            HealthPowerUpDefault.actor.focus = BoolType.False;
            HealthPowerUpDefault.body.restitution = "0.2";
            HealthPowerUpDefault.body.friction = "1.0";
            HealthPowerUpDefault.body.isStatic = BoolType.True;
        }

        //make a default sticky powerup Actor node to be used when not using default.actors
        private void MakeDefaultStickyPowerUp()
        {
            StickyPowerUpDefault = new ActorNode("StickyPowerUp");

            StickyPowerUpDefault.collision = CollisionType.convexHullDecompositionCollisionShape;
            StickyPowerUpDefault.actor.entity = StickyPowerUpDefault.name;
            StickyPowerUpDefault.actor.groupType = ActorType.StickyPowerUp;
            StickyPowerUpDefault.actor.team = TeamType.none;
            StickyPowerUpDefault.actor.focus = BoolType.False;
            StickyPowerUpDefault.body.restitution = "0.2";
            StickyPowerUpDefault.body.friction = "1.0";
            StickyPowerUpDefault.body.isStatic = BoolType.True;
        }

        //make a default float powerup Actor node to be used when not using default.actors
        private void MakeDefaultFloatPowerUp()
        {
            FloatPowerUpDefault = new ActorNode("FloatPowerUp");

            FloatPowerUpDefault.collision = CollisionType.convexHullDecompositionCollisionShape;
            FloatPowerUpDefault.actor.entity = FloatPowerUpDefault.name;
            FloatPowerUpDefault.actor.groupType = ActorType.FloatPowerUp;
            FloatPowerUpDefault.actor.team = TeamType.none;
            FloatPowerUpDefault.actor.focus = BoolType.False;
            FloatPowerUpDefault.body.restitution = "0.2";
            FloatPowerUpDefault.body.friction = "1.0";
            FloatPowerUpDefault.body.isStatic = BoolType.True;
        }

        //make a default static node to be used when a name is not found in the default.actors file
        private void MakeDefaultStatic()
        {
            // Fallback template for any name that matches none of AddNode(string)'s patterns. It
            // uses the triangle-mesh shape and is static.
            StaticDefault = new ActorNode("Scenery");

            StaticDefault.collision = CollisionType.triangleMeshCollisionShape;
            StaticDefault.actor.groupType = ActorType.StaticActor;
            StaticDefault.actor.entity = StaticDefault.name;
            StaticDefault.actor.team = TeamType.none;
            StaticDefault.actor.focus = BoolType.False;
            StaticDefault.body.restitution = "1.0";
            StaticDefault.body.friction = "1.0";
            StaticDefault.body.isStatic = BoolType.True;
        }

        //make all default nodes to be used when creating a level file
        public void MakeDefault()
        {
            // All templates are built before any is added. The list then holds the very same
            // objects as the static properties, so edits made to them in the editor change the
            // templates that AddNode(string) copies later. A second call builds new templates and
            // adds seven more entries.
            MakeDefaultPlayer();
            MakeDefaultRival();
            MakeDefaultCollectible();
            MakeDefaultHealthPowerUp();
            MakeDefaultStickyPowerUp();
            MakeDefaultFloatPowerUp();
            MakeDefaultStatic();
            // Added with the rival first, which is the order the list shows them in.
            Add(RivalDefault);
            Add(PlayerDefault);
            Add(CollectibleDefault);
            Add(HealthPowerUpDefault);
            Add(StickyPowerUpDefault);
            Add(FloatPowerUpDefault);
            Add(StaticDefault);
        }

        //Add a Actor node based on the format used when saving the file
        public void AddNode(string name)
        {
            // The name is tested in this order with case-sensitive Contains, and the first match
            // wins. "RivalPlayer1" takes the rival template, "marble#012" the collectible one, and
            // "Rock" the static one.
            ActorNode node = new ActorNode(name);

            if (name.Contains("Rival"))
            {
                node.CopyNode(RivalDefault, name);
                // Only the competitor marbles get a body name of b plus the node name, for example
                // bRivalMarble2. Other copies keep the body name equal to the node name set by the
                // constructor.
                node.body.name = "b" + node.name;

            }
            else if (name.Contains("Player"))
            {
                node.CopyNode(PlayerDefault, name);
                node.body.name = "b" + node.name;

            }
            else if (name.Contains("marble#"))
            {
                node.CopyNode(CollectibleDefault, name);
            }
            else if (name.Contains("HealthPowerUp"))
            {
                node.CopyNode(HealthPowerUpDefault, name);
            }
            else if (name.Contains("StickyPowerUp"))
            {
                node.CopyNode(StickyPowerUpDefault, name);
            }
            else if (name.Contains("FloatPowerUp"))
            {
                node.CopyNode(FloatPowerUpDefault, name);
            }
            else
            {
                node.CopyNode(StaticDefault, name);
            }

            Add(node);
        }

        //Add an Actor node generate from an XmlNode structure
        public void AddNode(XmlElement node)
        {
            // The element must carry a name attribute; without one, GetAttributeNode returns null
            // and .Value throws. CreateNode reads everything else, and no template is used, so
            // this path does not need MakeDefault.
            ActorNode new_node = new ActorNode(node.GetAttributeNode("name").Value);

            new_node.CreateNode(node);
            
            Add(new_node);
        }
    }

    #region ActorEnumtoIntConverter
    /// <summary>
    /// Convert accepts an enum value or its name in any case and returns its integer, so
    /// HealthPowerUp becomes "HealthPowerUp" and then 2. ConvertBack takes an int such as a
    /// selected index; Enum.Parse reads its text "2" as a number and gives HealthPowerUp again.
    /// </summary>
    public class ActorEnumtoIntConverter : IValueConverter
    {
        //converting enums to an int for Comboboxes
        public Object Convert(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            return (int)(ActorType)Enum.Parse(typeof(ActorType),value.ToString(),true);
        }

        //converting the int back into an enum
        public Object ConvertBack(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            return (ActorType)Enum.Parse(typeof(ActorType), value.ToString(), true);
        }
    }
    #endregion

    #region CollisionEnumtoIntConverter
    /// <summary>
    /// Same scheme for CollisionType, so triangleMeshCollisionShape maps to 2 and 2 maps back to
    /// it.
    /// </summary>
    public class CollisionEnumtoIntConverter : IValueConverter
    {
        //converting enums to an int for Comboboxes
        public Object Convert(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            return (int)(CollisionType)Enum.Parse(typeof(CollisionType), value.ToString(), true);
        }

        //converting the int back into an enum
        public Object ConvertBack(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            return (CollisionType)Enum.Parse(typeof(CollisionType), value.ToString(), true);
        }
    }
    #endregion

    #region TeamEnumtoIntConverter
    /// <summary>
    /// Same scheme for TeamType: friend is 0, target is 2 and none is 3.
    /// </summary>
    public class TeamEnumtoIntConverter : IValueConverter
    {
        //converting enums to an int for Comboboxes
        public Object Convert(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            return (int)(TeamType)Enum.Parse(typeof(TeamType), value.ToString(), true);
        }

        //converting the int back into an enum
        public Object ConvertBack(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            return (TeamType)Enum.Parse(typeof(TeamType), value.ToString(), true);
        }

    }
    #endregion

    #region BoolEnumtoIntConverter
    /// <summary>
    /// Same scheme for BoolType: False is 0 and True is 1.
    /// </summary>
    public class BoolEnumtoIntConverter : IValueConverter
    {
        //converting enums to an int for Comboboxes
        public Object Convert(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            return (int)(BoolType)Enum.Parse(typeof(BoolType), value.ToString(), true);
        }

        //converting the int back into an enum
        public Object ConvertBack(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            return (BoolType)Enum.Parse(typeof(BoolType), value.ToString(), true);
        }
    }
    #endregion
}
