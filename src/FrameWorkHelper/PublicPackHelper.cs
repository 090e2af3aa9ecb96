namespace FrameWorkHelper.PublicPackHelper
{
    // Imported by Entry_Skill_55, 56 and 57, which use nothing from it.
}
