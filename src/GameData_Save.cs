/// <summary>
/// Holds save-game state: player and camera position and rotation as three-float arrays, progress
/// indices, result counters, registration flags and a 32-byte user index, plus separate records for
/// heroes, support cards and chapters. Several numeric values live in a private plain field paired
/// with a byte buffer and an index. Each setter first hands the value to
/// UnityMemoryProtector.Encrypt, which gets the buffer and index by ref, then stores the plain
/// value. Each getter calls Decrypt with the plain field by ref before returning it. Until the
/// first set, the buffer is null and the index is 0.
/// </summary>
public class _GameSaveClass
{
	public bool SaveCheck;
    public bool ClearCheck;
	
    /// <summary>
    /// Each of these arrays is created with exactly three elements, so code filling a position or
    /// rotation must write all three slots.
    /// </summary>
    public float[] PLLocation = new float[3];
	public float[] PLRotation = new float[3];
	public float[] CALocation = new float[3];
	public float[] CARotation = new float[3];
    public int AreaPoint;
	public int PlayHeroIndex;
    public int ChapterNowIndex;
	public int MissionNowIndex;
    public int GameLevel;
	
    public int BattlePoint;
    public int ComboPoint;
    public int ClearTime;
    public int DamagePoint;


    // CheatCheck
    private int _powerPoint;
    private byte[] powerPointBuffer;
    private int powerPointBufferIndex;

    public int PowerPoint
    {
        get
        {
            // Decrypt receives the plain field by ref and may overwrite it from the buffer, so
            // assigning _powerPoint directly, without going through the setter, may be lost on the
            // next read.
            UnityMemoryProtector.Decrypt(ref _powerPoint, powerPointBuffer, powerPointBufferIndex);
            return _powerPoint;
        }
        set
        {
            // Encrypt runs before the plain field is assigned. The buffer and index are passed by
            // ref so Encrypt can replace them on every write.
            UnityMemoryProtector.Encrypt(value, ref powerPointBuffer, ref powerPointBufferIndex);
            _powerPoint = value;
        }
    }



    // Prev Login Check
    public bool UserRegister;
    public bool PersonalRegister;

    /// <summary>
    /// Fixed at 32 bytes, independent of any other field in the class.
    /// </summary>
    public byte[] UserIndex = new byte[32];
}


public class _HeroClass
{
    private int _level;
    private byte[] levelBuffer;
    private int levelBufferIndex;

    private int _exp;
    private byte[] expBuffer;
    private int expBufferIndex;

    private int _statPoint;
    private byte[] statPointBuffer;
    private int statPointBufferIndex;

    private float _health;
    private byte[] healthBuffer;
    private int healthBufferIndex;

    private float _energy;
    private byte[] energyBuffer;
    private int energyBufferIndex;

    private int _skillPoint;
    private byte[] skillPointBuffer;
    private int skillPointBufferIndex;

    private int _nowcostume;
    private byte[] nowcostumeBuffer;
    private int nowcostumeBufferIndex;


    public bool Unlock;
    public bool[] CostumeUnlock = new bool[10];

    /// <summary>
    /// Three protected ints. The same UnityIntArrayProtector type is used for the skill levels
    /// below, each sized 6.
    /// </summary>
    public UnityIntArrayProtector MainStat = new UnityIntArrayProtector(3);

    // Skill
    public UnityIntArrayProtector ActiveSkillLevel = new UnityIntArrayProtector(6);
    public UnityIntArrayProtector PassiveSkillLevel = new UnityIntArrayProtector(6);
    /// <summary>
    /// Both timing arrays have six entries, matching the size of ActiveSkillLevel.
    /// </summary>
    public float[] ActiveSkillCoolTime = new float[6];
    public float[] ActiveSkillMaxTime = new float[6];
   
    /// <summary>
    /// Five skill slots and three support-card slots. The slot values are plain ints and are not
    /// passed through the protector.
    /// </summary>
    public int[] SkillSlot = new int[5];
    public int[] SupportCardSlot = new int[3];


    /// <summary>
    /// Every protected property is set through its setter, so each buffer is filled before the
    /// first read. Level starts at 1 and the others at 0.
    /// </summary>
    public _HeroClass()
    {
        Level = 1;
        Exp = 0;
        StatPoint = 0;
        Health = 0;
        Energy = 0;
        SkillPoint = 0;
        NowCostume = 0;
    }

    #region Properties

    public int Level
    {
        get
        {
            UnityMemoryProtector.Decrypt(ref _level, levelBuffer, levelBufferIndex);
            return _level;
        }
        set
        {
            UnityMemoryProtector.Encrypt(value, ref levelBuffer, ref levelBufferIndex);
            _level = value;
        }
    }

    public int Exp
    {
        get
        {
            UnityMemoryProtector.Decrypt(ref _exp, expBuffer, expBufferIndex);
            return _exp;
        }
        set
        {
            UnityMemoryProtector.Encrypt(value, ref expBuffer, ref expBufferIndex);
            _exp = value;
        }
    }

    public int StatPoint
    {
        get
        {
            UnityMemoryProtector.Decrypt(ref _statPoint, statPointBuffer, statPointBufferIndex);
            return _statPoint;
        }
        set
        {
            UnityMemoryProtector.Encrypt(value, ref statPointBuffer, ref statPointBufferIndex);
            _statPoint = value;
        }
    }

    public float Health
    {
        get
        {
            UnityMemoryProtector.Decrypt(ref _health, healthBuffer, healthBufferIndex);
            return _health;
        }
        set
        {
            UnityMemoryProtector.Encrypt(value, ref healthBuffer, ref healthBufferIndex);
            _health = value;
        }
    }

    public float Energy
    {
        get
        {
            UnityMemoryProtector.Decrypt(ref _energy, energyBuffer, energyBufferIndex);
            return _energy;
        }
        set
        {
            UnityMemoryProtector.Encrypt(value, ref energyBuffer, ref energyBufferIndex);
            _energy = value;
        }
    }

    public int SkillPoint
    {
        get
        {
            UnityMemoryProtector.Decrypt(ref _skillPoint, skillPointBuffer, skillPointBufferIndex);
            return _skillPoint;
        }
        set
        {
            UnityMemoryProtector.Encrypt(value, ref skillPointBuffer, ref skillPointBufferIndex);
            _skillPoint = value;
        }
    }

    public int NowCostume
    {
        get
        {
            UnityMemoryProtector.Decrypt(ref _nowcostume, nowcostumeBuffer, nowcostumeBufferIndex);
            return _nowcostume;
        }
        set
        {
            UnityMemoryProtector.Encrypt(value, ref nowcostumeBuffer, ref nowcostumeBufferIndex);
            _nowcostume = value;
        }
    }

    #endregion
}



public class _SupportCardClass
{
    /// <summary>
    /// Unlock state is stored as protected ints rather than bools, in 30 entries, the same count as
    /// SupportCardLevel.
    /// </summary>
    public UnityIntArrayProtector SupportCardUnlock = new UnityIntArrayProtector(30);
    public UnityIntArrayProtector SupportCardLevel = new UnityIntArrayProtector(30);
}

public class _ChapterClass
{
    public bool ChapterUnlock;
    public int[] MissionUnlock = new int[5];
    /// <summary>
    /// Five rows by three columns. The row count equals the length of MissionUnlock.
    /// </summary>
    public int[,] MissionResult = new int[5, 3];

    /// <summary>
    /// Writes false and 0 to every element. These are already the default values of a new bool and
    /// new int arrays, so the loops leave the initial state unchanged.
    /// </summary>
    public _ChapterClass()
    {
        ChapterUnlock = false;
        for (int i = 0; i < 5; i++)
        {
            MissionUnlock[i] = 0;
            for (int j = 0; j < 3; j++)
            {
                MissionResult[i, j] = 0;
            }
        }
    }
}
