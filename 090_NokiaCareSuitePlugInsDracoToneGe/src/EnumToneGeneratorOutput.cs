/*
 * Lists the output targets a tone generator run can use.
 */
namespace Nokia.CareSuite.PlugIns.DracoToneGenerator
{
    public enum EnumToneGeneratorOutput { ToneGeneratorOutputIhf = 0, ToneGeneratorOutputAV = 1, ToneGeneratorOutputHP = 2 }
}
