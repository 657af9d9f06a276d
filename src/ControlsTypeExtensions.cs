/*
 * Turns each ControlsType value into a display label by passing a fixed English key to
 * Localize.String on every call, so the returned text is whatever Localize.String gives for that
 * key at that moment.
 */
using System;

public static class ControlsTypeExtensions {

    /// <summary>
    /// Sixteen ControlsType values have a case, and each case returns directly, so a listed value
    /// never reaches the throw below.
    /// </summary>
    public static string ReadableName(this ControlsType a_type) {
        switch (a_type) {
            case ControlsType.CONTROLS_MoveUp :
                return Localize.String("Up");
            case ControlsType.CONTROLS_MoveDown :
                return Localize.String("Down");
            case ControlsType.CONTROLS_MoveLeft :
                return Localize.String("Left");
            case ControlsType.CONTROLS_MoveRight :
                return Localize.String("Right");
            case ControlsType.CONTROLS_MeleeAttack :
                return Localize.String("Melee Attack");
            case ControlsType.CONTROLS_LaunchAttack :
                return Localize.String("Launch Attack");
            case ControlsType.CONTROLS_Jump:
                return Localize.String("Jump");
            case ControlsType.CONTROLS_Parry:
                return Localize.String("Parry");
            case ControlsType.CONTROLS_DashLeft :
                return Localize.String("Dash Left");
            case ControlsType.CONTROLS_DashRight :
                return Localize.String("Dash Right");
            case ControlsType.CONTROLS_SpellStance :
                return Localize.String("Spell Stance");
            case ControlsType.CONTROLS_UseItem :
                return Localize.String("Use Item");
            case ControlsType.CONTROLS_Map :
                return Localize.String("Map");
            case ControlsType.CONTROLS_Pause :
                return Localize.String("Pause");
            case ControlsType.CONTROLS_Accept :
                return Localize.String("Accept");
            case ControlsType.CONTROLS_Cancel :
                return Localize.String("Cancel");
        }

        // Reached for any value without a case, including an integer cast to ControlsType that
        // names no member; the message then shows that number, because converting an undefined
        // enum value to a string yields its digits.
        throw new Exception("No Readable Name assigned for " + a_type);
    }

}
