namespace MSXData
{
    public class SoundEngine
    {
        ColecoSoundChip chip;

        public void setSoundChip(ColecoSoundChip soundChip)
        {
            chip = soundChip;
        }

        public void update_sound()
        {
        }
    }
}
