/*
 * Builds components with unset Texture2D references and checks, through a LogRecorder, the exact
 * messages that ValidateObject logs and in what order. The first test shows a private serialized
 * field reported with its path from the hierarchy root and with the root as context. The second
 * test shows which fields count as required. Optional fields, unserialized private fields and
 * RequiredIf fields whose condition fails are skipped. A destroyed reference and a null list
 * element are reported.
 */
using System.Collections.Generic;
using System.Linq;
using Sirenix.OdinInspector;
using UnityEngine;
using Xunit;

public class AutoValidationTests
{
    private class Guard : MonoBehaviour
    {
        public Texture2D Portrait;

        [SerializeField]
        private Texture2D _weapon;
    }

    [Fact]
    public void ReportsMissingReferenceWithHierarchyPath()
    {
        GameObject level = new GameObject("Level");
        GameObject enemies = new GameObject("Enemies");
        GameObject goblin = new GameObject("Goblin");
        enemies.transform.parent = level.transform;
        goblin.transform.parent = enemies.transform;
        Guard guard = goblin.AddComponent<Guard>();
        // Portrait is set so that only _weapon is missing.
        guard.Portrait = new Texture2D();

        using LogRecorder log = new LogRecorder();
        AutoValidation.ValidateObject(guard);

        Assert.Equal(new[] { "Error: _weapon is missing on Level/Enemies/Goblin" }, log.Messages);
        // The log context is the root, Level, not the Goblin that holds the component.
        Assert.Same(level, log.Contexts.Single());
    }

    private class RulesBase : MonoBehaviour
    {
        private bool _baseFlag = true;
    }

    private class Rules : RulesBase
    {
        public bool FieldOn = true;

        [Optional]
        public Texture2D Optional;

        [RequiredIf("FieldOn")]
        public Texture2D IfFieldOn;

        [RequiredIf("PropertyOff")]
        public Texture2D IfPropertyOff;

        /// <summary>
        /// PropertyOff is false and the true argument inverts it, so this field is required while
        /// IfPropertyOff is not.
        /// </summary>
        [RequiredIf("PropertyOff", true)]
        public Texture2D IfNotPropertyOff;

        [RequiredIf("MethodOn", "Needs a method", InfoMessageType.Warning, false)]
        public Texture2D IfMethodOn;

        /// <summary>
        /// _baseFlag is a private field of the base class and still counts as a condition. Info
        /// level is logged with Debug.Log, so it shows as "Log:".
        /// </summary>
        [RequiredIf("_baseFlag", "Needs a base flag", InfoMessageType.Info, false)]
        public Texture2D IfBaseFlag;

        /// <summary>
        /// A condition that names no member gives an error naming that member, and the field itself
        /// is not reported.
        /// </summary>
        [RequiredIf("Missing")]
        public Texture2D IfMissing;

        public Texture2D Destroyed;

        public List<Texture2D> List;

        private Texture2D _notSerialized;

        private bool PropertyOff => false;

        private bool MethodOn()
        {
            return true;
        }
    }

    [Fact]
    public void ReportsOnlyRequiredReferences()
    {
        Rules rules = new GameObject("Rules").AddComponent<Rules>();
        rules.Destroyed = new Texture2D();
        // A destroyed object compares equal to null, so this field counts as missing.
        Object.Destroy(rules.Destroyed);
        // Only element 1 is null, which gives the message "List[1] is missing".
        rules.List = new List<Texture2D> { new Texture2D(), null };

        using LogRecorder log = new LogRecorder();
        AutoValidation.ValidateObject(rules);

        Assert.Equal(new[]
        {
            "Error: IfFieldOn is missing on Rules",
            "Error: IfNotPropertyOff is missing on Rules",
            "Warning: Needs a method",
            "Log: Needs a base flag",
            "Error: RequiredIf member Missing not found! Object: Rules",
            "Error: Destroyed is missing on Rules",
            "Error: List[1] is missing on Rules"
        }, log.Messages);
    }
}
