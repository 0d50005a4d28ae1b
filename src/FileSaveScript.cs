/*
 * Keeps the game's progress in three encrypted files under a DBFile folder: the main progress
 * file, a player and camera location file, and a small flags file. DBFileCheck builds the folder
 * path and file names, creates the folder, then loads all three files, so it must run before any
 * save or load because only it sets those names. Saves pack values from the shared
 * AManager.instance into a fixed-size byte buffer with the InPutByte overloads and pass it to
 * native encrypt calls. Loads decrypt, unpack in the same order with the OutPut readers and write
 * the values back into AManager.instance. The main and location files also carry an MD5 digest and
 * the device id in two split 16-byte slots, and a bad digest, a device mismatch or a decrypt
 * status marking the file changed or incomplete replaces the data with fresh defaults and saves
 * them.
 */
using UnityEngine;
using System.Runtime.InteropServices;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using System;

/// <summary>
/// Holds only the folder and file names shared between DBFileCheck and the later save and load
/// calls; the game data itself lives on AManager.instance.
/// </summary>
public class FileSaveScript : MonoBehaviour {

    /// <summary>
    /// Used by DBFileCheck to create the save folder when it is missing.
    /// </summary>
    DirectoryInfo Dir;          //다이렉트
    /// <summary>
    /// Set in DBFileCheck from OutPathString with DBFile appended; every encrypt and decrypt call
    /// appends "/" to it before the file name.
    /// </summary>
    string SaveDirName;       //저장경로
    string SaveFileName;        //파일명
    /// <summary>
    /// Name of the location file used by LocationSave and LocationLoad.
    /// </summary>
    string SaveLocationName;

    FileInfo cpiFile;
     FileInfo commentFile;
     /// <summary>
     /// Name of the flags file used by upgradeFileSave and upgradeFileLoad.
     /// </summary>
     string updateName;

    //DB파일 경로 체크
    public void DBFileCheck()
    {
        // Runs ahead of the path lookup and all three loads below.
        GManagerCS.instance.initManager();

        {
            SaveDirName = AManager.instance.OutPathString() + "DBFile";     //경로 이름
            SaveFileName = "JLA.dat";           //파일이름
            SaveLocationName = "JLOC.dat";      //로케이션 파일 이름
            updateName = "JLCPI.dat";
        }

        //DBFile 경로와 파일체크
        {
            Dir = new DirectoryInfo(SaveDirName);

            // A missing folder is created so the save files have a folder to go into; an existing
            // folder is left as it is.
            if (!Dir.Exists)                                //저장 경로상에 DBFile 경로가 있는지 체크
            {
                Dir.Create();
            }
        }

        Debug.Log("-- DBFile Check --");

        // The order is main file, then location file, then flags file. The main file also holds
        // the player position and rotation, but FileLoad discards them, so the values kept are the
        // ones LocationLoad reads next.
        FileLoad();
        LocationLoad();
        upgradeFileLoad();

    }

    //DBFile 저장된 데이터 처음으로 초기화
    void DBFileReset()
    {
        // A fresh install's objects first, so nothing of a rejected file stays.
        AManager.instance.GameSaveClass = new _GameSaveClass();
        // Rebuilds default progress and saves it over the main file. FileLoad calls it when
        // decryption reports a changed or incomplete file, or when the digest or device id does
        // not match. The counts here (five heroes, four chapters, five missions, thirty support
        // cards) are the same fixed counts the save layout uses.
        AManager.instance.SupportCardClass = new _SupportCardClass();
        for (int i = 0; i < 5; ++i) AManager.instance.HeroClass[i] = new _HeroClass();
        for (int i = 0; i < 4; ++i) AManager.instance.ChapterClass[i] = new _ChapterClass();
        AManager.instance.SoundCheck = 0;

        // A paid build starts with 1000 points and a free build with 1500; a beta build overrides
        // either with 110000 further down.
        if (AManager.instance.isFreeVersion == false)
            AManager.instance.GameSaveClass.PowerPoint = 1000;       //파워 포인트 1000P
        else
            AManager.instance.GameSaveClass.PowerPoint = 1500;

        
        {
            // A paid build opens heroes 0 to 2 and a free build keeps them locked. Heroes 3 and 4
            // open only in a beta build.
            if (AManager.instance.isFreeVersion == false)
            {

                AManager.instance.HeroClass[0].Unlock = true;
                AManager.instance.HeroClass[1].Unlock = true;
                AManager.instance.HeroClass[2].Unlock = true;
            }

            else
            {
                AManager.instance.HeroClass[0].Unlock =false;
                AManager.instance.HeroClass[1].Unlock = false;
                AManager.instance.HeroClass[2].Unlock = false;
            }
            AManager.instance.HeroClass[3].Unlock = false;
            AManager.instance.HeroClass[4].Unlock = false;

            // Beta opens every chapter and all five missions in each, plus heroes 3 and 4 and
            // support cards 2 to 29. Chapter 1 and its first mission are set again below for every
            // build.
            if (AManager.instance.isBeta == true)
            {
                AManager.instance.GameSaveClass.PowerPoint = 110000;
                for (int i = 0; i < 4; ++i)
                {
                    AManager.instance.ChapterClass[i].ChapterUnlock = true;       //모든챕터 언락
                    for (int j = 0; j < 5; ++j)
                    {
                        AManager.instance.ChapterClass[i].MissionUnlock[j] = 1;     //모든미션 언락
                    }
                }

                AManager.instance.HeroClass[3].Unlock = true;
                AManager.instance.HeroClass[4].Unlock = true;

                // Cards 0 and 1 are set to 2 later for every build, so this loop starts at 2.
                for(int i = 2; i < 30; ++i)
                    AManager.instance.SupportCardClass.SupportCardUnlock[i] = 1;
                
            }

            // Every build begins with chapter 1 and its first mission open.
            AManager.instance.ChapterClass[0].ChapterUnlock = true;             //챕터1 언락
            AManager.instance.ChapterClass[0].MissionUnlock[0] = 1;              //챕터1 미션1 기본

            for (int i = 0; i < 5; ++i)
            {
                // Level 1, or 30 in a beta build.
                AManager.instance.HeroClass[i].Level = 1;       //영웅 레벨
                if (AManager.instance.isBeta == true)
                    AManager.instance.HeroClass[i].Level = 30;

                for (int j = 0; j < 3; ++j)
                {
                    // Starting stats come from the HeroBasicStatData table, with one row per hero
                    // and one column per stat, cast to int.
                    AManager.instance.HeroClass[i].MainStat[j] = (int)AManager.instance.HeroBasicStatData[i, j];           //기본스탯
                }

                for (int j = 0; j < 6; ++j)
                {
                    // All six active and passive levels start at -1. Active levels 0 and 1 are
                    // raised to 1 after the slot loops.
                    AManager.instance.HeroClass[i].ActiveSkillLevel[j] = -1;
                    AManager.instance.HeroClass[i].PassiveSkillLevel[j] = -1;
                 
                }

                    for (int j = 0; j < 5; ++j)
                    {
                        AManager.instance.HeroClass[i].SkillSlot[j] = -1;       //스킬슬롯은 모두 비워
                    }

                    // All ten costumes are locked first, then costume 0 is opened; NowCostume is
                    // set to 0 in the second hero loop.
                    for (int j = 0; j < 10; ++j)
                    {
                        AManager.instance.HeroClass[i].CostumeUnlock[j] = false;
                    }

                    AManager.instance.HeroClass[i].CostumeUnlock[0] = true;


                // Slot 0 holds card 0. Slots 1 and 2 get -2, a different value from the -1 used
                // for empty skill slots.
                AManager.instance.HeroClass[i].SupportCardSlot[0] = 0;      //서포트 카드 슬롯 기본 카드 착용
                AManager.instance.HeroClass[i].SupportCardSlot[1] = -2;
                AManager.instance.HeroClass[i].SupportCardSlot[2] = -2;



         
                // Active skills 0 and 1 start at level 1 and are placed in skill slots 0 and 1,
                // overriding the -1 values set above.
                AManager.instance.HeroClass[i].ActiveSkillLevel[0] = 1;
                AManager.instance.HeroClass[i].ActiveSkillLevel[1] = 1;
           
         
                AManager.instance.HeroClass[i].SkillSlot[0] = 0;     //스킬슬롯 액티브스킬 0번슬롯 넣어줌
                AManager.instance.HeroClass[i].SkillSlot[1] = 1;     //스킬슬롯 액티브스킬 1번슬롯 넣어줌
            }

            // Cards 0 and 1 get 2, while a free or beta build gives cards 2 to 29 the value 1. In
            // a paid non-beta build, cards 2 to 29 keep whatever the new _SupportCardClass holds.
            AManager.instance.SupportCardClass.SupportCardUnlock[0] = 2;        // 서포트 카드 슬롯 기본 카드 언락
            AManager.instance.SupportCardClass.SupportCardUnlock[1] = 2;        // 서포트 카드 슬롯 기본 카드 언락

            //프리버전 모두 언락
            if (AManager.instance.isFreeVersion == true)
            {
                for (int i = 2; i < 30; ++i)
                    AManager.instance.SupportCardClass.SupportCardUnlock[i] = 1;
            }

            // Every card starts at level 1, whether it is unlocked or not.
            for (int i = 0; i < 30; ++i) {
                AManager.instance.SupportCardClass.SupportCardLevel[i] = 1;
            }

            // Runs after levels, stats and skills are set, and before the cooldowns, experience
            // and points below are written.
            AManager.instance.RenewalPlayerStat();

            for (int i = 0; i < 5; ++i)
            {
                for (int j = 0; j < 6; ++j)
                {
                    // Each of the six active skills gets 2.0 as both its cooldown and its maximum
                    // time.
                    AManager.instance.HeroClass[i].ActiveSkillMaxTime[j] = 2.0f;
                    AManager.instance.HeroClass[i].ActiveSkillCoolTime[j] = 2.0f;
                }

                AManager.instance.HeroClass[i].Exp = 0;
                AManager.instance.HeroClass[i].StatPoint = 1;
                AManager.instance.HeroClass[i].SkillPoint = 1;


                AManager.instance.HeroClass[i].NowCostume = 0;

                if (AManager.instance.isBeta == true)
                {
                    // Beta gives 60 stat and skill points instead of 1.
                    AManager.instance.HeroClass[i].StatPoint = 60;
                    AManager.instance.HeroClass[i].SkillPoint = 60;
                }

            }

        }

        //세이브
        FileSave();
    }


    /// <summary>
    /// Writes the main file. Every write below must match FileLoad read for read, because neither
    /// side stores field names or lengths.
    /// </summary>
    public void FileSave()
    {
        //SaveFile파일 입출력 방식
        #region 파일 저장 (출력)
        {
            // Fixed 2048-byte buffer. All fields plus the four 16-byte slots must fit inside it,
            // and the bytes after the last field stay zero and are hashed and encrypted along with
            // the rest.
            byte[] Data = new byte[2048];

            {
                #region 데이터 입력
                // offset is a short because InPutByte takes and returns short positions.
                short offset = 0;
                int MD5Index1=0;
                int MD5Index2 = 0;
                // The device id is cut to 32 bytes or padded with zeros, then stored as two
                // 16-byte halves, each placed after one of the digest slots.
                byte[] fileUID = new byte[32];

                byte[] uID = Encoding.Default.GetBytes(AManager.instance.uID_Device);

                if(fileUID.Length < uID.Length) Array.Copy(uID, 0, fileUID, 0, fileUID.Length);
                else Array.Copy(uID, 0, fileUID, 0, uID.Length);
                string md5;

                //사운드 = 1
                offset += InPutByte(Data, offset, AManager.instance.SoundCheck);      //사운드 체크
                // Per chapter the layout is the unlock flag, then for each mission the unlock
                // value and three results. By the reader's sizes that is 1 + 5 × (4 + 12) = 81
                // bytes per chapter, or 324 for four chapters.
                for (int iChapter = 0; iChapter < 4; ++iChapter)
                    {
                        offset += InPutByte(Data, offset, AManager.instance.ChapterClass[iChapter].ChapterUnlock);          //챕터
                        for (int iMission = 0; iMission < 5; ++iMission)
                        {
                            offset += InPutByte(Data, offset, AManager.instance.ChapterClass[iChapter].MissionUnlock[iMission]);        //미션
                            for (int k = 0; k < 3; ++k)
                            {
                            offset += InPutByte(Data, offset, AManager.instance.ChapterClass[iChapter].MissionResult[iMission, k]);        //미션
                            }                        
                        }
                    }

                offset +=InPutByte(Data, offset, AManager.instance.GameSaveClass.SaveCheck);
                offset += InPutByte(Data, offset, AManager.instance.GameSaveClass.ClearCheck);
                offset += InPutByte(Data, offset, AManager.instance.GameSaveClass.AreaPoint);
                offset += InPutByte(Data, offset, AManager.instance.GameSaveClass.PlayHeroIndex);
                offset += InPutByte(Data, offset, AManager.instance.GameSaveClass.ChapterNowIndex);
                offset += InPutByte(Data, offset, AManager.instance.GameSaveClass.MissionNowIndex);
                offset += InPutByte(Data, offset, AManager.instance.GameSaveClass.GameLevel);
                offset += InPutByte(Data, offset, AManager.instance.GameSaveClass.BattlePoint);
                offset += InPutByte(Data, offset, AManager.instance.GameSaveClass.ComboPoint);
                offset += InPutByte(Data, offset, AManager.instance.GameSaveClass.ClearTime);
                offset += InPutByte(Data, offset, AManager.instance.GameSaveClass.DamagePoint);
                offset += InPutByte(Data, offset, AManager.instance.GameSaveClass.PowerPoint);

                // Position and rotation are written here, but FileLoad skips them; LocationSave
                // writes the same values to their own file.
                offset += InPutByte(Data, offset, AManager.instance.GameSaveClass.PLLocation[0]);
                offset += InPutByte(Data, offset, AManager.instance.GameSaveClass.PLLocation[1]);
                offset += InPutByte(Data, offset, AManager.instance.GameSaveClass.PLLocation[2]);

                offset += InPutByte(Data, offset, AManager.instance.GameSaveClass.PLRotation[0]);
                offset += InPutByte(Data, offset, AManager.instance.GameSaveClass.PLRotation[1]);
                offset += InPutByte(Data, offset, AManager.instance.GameSaveClass.PLRotation[2]);

                // The first digest slot is left zero for now and filled after hashing. By the
                // reader's sizes it starts at byte 394 (4 + 324 + 2 + 40 + 24).
                MD5Index1 = offset;
                offset += 16;
                // The first half of the device id follows the slot.
                Array.Copy(fileUID, 0, Data, offset, 16);
                offset += 16;

                // By the reader's sizes each hero takes 179 bytes, so the five heroes fill 895.
                for (int i = 0; i < 5; ++i)      //영웅수 5명
                {
                    offset += InPutByte(Data, offset, AManager.instance.HeroClass[i].Unlock);         //언락
                    offset += InPutByte(Data, offset, AManager.instance.HeroClass[i].Level);          //레벨
                    offset += InPutByte(Data, offset, AManager.instance.HeroClass[i].Exp);            //경험치
                    offset += InPutByte(Data, offset, AManager.instance.HeroClass[i].StatPoint);      //스탯포인트
                    for (int j = 0; j < 3; ++j)
                        offset += InPutByte(Data, offset, AManager.instance.HeroClass[i].MainStat[j]);     //스탯

                    offset += InPutByte(Data, offset, AManager.instance.HeroClass[i].Health);              //헬스
                    offset += InPutByte(Data, offset, AManager.instance.HeroClass[i].Energy);              //에너지
                    for (int k = 0; k < 10; ++k)
                        offset += InPutByte(Data, offset, AManager.instance.HeroClass[i].CostumeUnlock[k]);   //의상 언락 [캐릭터(5)*의상(10)=50]

                    offset += InPutByte(Data, offset, AManager.instance.HeroClass[i].NowCostume);             //현재코스튬
                    offset += InPutByte(Data, offset, AManager.instance.HeroClass[i].SkillPoint);                 //스킬포인트

                    for (int k = 0; k < 6; ++k)
                    {
                        // Four values are written per skill index, in this order, for all six
                        // indices.
                        offset += InPutByte(Data, offset, AManager.instance.HeroClass[i].ActiveSkillLevel[k]);    //캐릭터별 스킬 레벨에 저장보다는 ID를 저장하면서 레벨도 기록하는 방식 선택
                        offset += InPutByte(Data, offset, AManager.instance.HeroClass[i].ActiveSkillCoolTime[k]);
                        offset += InPutByte(Data, offset, AManager.instance.HeroClass[i].ActiveSkillMaxTime[k]);
                        offset += InPutByte(Data, offset, AManager.instance.HeroClass[i].PassiveSkillLevel[k] );
                    }

                    for (int k = 0; k < 5; ++k)
                    {
                        offset += InPutByte(Data, offset, AManager.instance.HeroClass[i].SkillSlot[k]);       //스킬을 담을 슬롯 [ ID로 저장 ]
                    }

                    for (int k = 0; k < 3; ++k)
                    {
                        offset += InPutByte(Data, offset, AManager.instance.HeroClass[i].SupportCardSlot[k]);       //서포트 카드 슬롯
                    }
                }

                // Second digest slot, followed by the second half of the device id. By the
                // reader's sizes it starts at 394 + 32 + 895 = 1321.
                MD5Index2 = offset;
                offset += 16;
                Array.Copy(fileUID, 16, Data, offset, 16);
                offset += 16;

                // Thirty cards, each written as unlock value then level.
                for (int i = 0; i < 30; ++i)
                {

                    offset += InPutByte(Data, offset, AManager.instance.SupportCardClass.SupportCardUnlock[i]);
                    offset += InPutByte(Data, offset, AManager.instance.SupportCardClass.SupportCardLevel[i]);
                }


                // UserIndex goes in as raw bytes with no length prefix. FileLoad copies back as
                // many bytes as the in-memory UserIndex array holds, so that length has to stay
                // the same between save and load.
                for (int j = 0; j < AManager.instance.GameSaveClass.UserIndex.Length; ++j)
                {
                    Data[offset + j] = AManager.instance.GameSaveClass.UserIndex[j];
                }
                offset += (short)AManager.instance.GameSaveClass.UserIndex.Length;

                offset += InPutByte(Data, offset, AManager.instance.GameSaveClass.UserRegister);         //회원등록
                offset += InPutByte(Data, offset, AManager.instance.GameSaveClass.PersonalRegister);         //개인정보동의

                   // Hashes the whole 2048-byte buffer while both slots are still zero. FileLoad
                   // zeroes the slots again before checking, so both hashes cover the same bytes.
                   md5= getMd5Hash(Data);
                // The digest is a 32-character hex string. Its first 16 characters go into slot 1
                // and its last 16 into slot 2.
                byte[] md5byte= Encoding.Default.GetBytes(md5);
                Array.Copy(md5byte, 0, Data, MD5Index1, 16);
                Array.Copy(md5byte, 16, Data, MD5Index2, 16);
                #endregion
            }
            //데이터 파일 생성
            {
                MP_FILE_PROPERTY FileProperty;
                // A fresh property struct from the native init call is passed to each encrypt and
                // decrypt.
                MP_FilePropertyInit(out FileProperty);

                // Encrypts the full buffer, not only the used bytes, into
                // SaveDirName/SaveFileName.
                int iRet = MP_FileEncrypt(Data, (uint)Data.Length, SaveDirName + "/", SaveFileName, FileProperty);
            }
        }
        #endregion

    }

    /// <summary>
    /// Reads the main file into AManager.instance. Returns true only when decryption succeeds, the
    /// digest matches and the device id matches. A changed or incomplete file, a digest mismatch or
    /// a device mismatch calls DBFileReset and returns false. Any other decrypt status returns
    /// false with memory untouched.
    /// </summary>
    public bool FileLoad()
    {
            // md5test rebuilds the 32 digest characters from the two slots, and fileUID rebuilds
            // the device id from its two halves.
            byte[] md5test = new byte[32];
            byte[] fileUID = new byte[32];

        byte[] data = new byte[2048];
        {
                MP_FILE_PROPERTY FileProperty;
                MP_FilePropertyInit(out FileProperty);

                IntPtr pBufferEncrypt;
                uint uiBufferEncryptSize;

                int iRet = MP_FileDecrypt(SaveDirName + "/", SaveFileName, out pBufferEncrypt, out uiBufferEncryptSize, FileProperty );

                // 0 means success, and the decrypted bytes are copied out of native memory into
                // data.
                if (iRet == 0)
                {
                Marshal.Copy(pBufferEncrypt, data, 0, (int)uiBufferEncryptSize);

                }
                else if(iRet == (int)MP_STATUS .MP_STATUS_FILE_MODIFIED_BUFFER || iRet == (int)MP_STATUS.MP_STATUS_FILE_INCOMPLETE_BUFFER)
                {
                    // Only these two statuses reset progress and rewrite the file.
                    DBFileReset();
                    return false;
                }
                else
                {
                    // Any other status returns without touching the values in memory or writing a
                    // file.
                    return false;
                }
        }

        {
            #region 데이터 읽기
            int offset = 0;

                // The reads mirror FileSave exactly. OutPutInt and OutPutFloat advance offset by
                // 4, and OutPutBool advances it by 1.
                AManager.instance.SoundCheck=	OutPutInt(data, ref offset);
                for (int iChapter = 0; iChapter < 4; ++iChapter)
                {
                    AManager.instance.ChapterClass[iChapter].ChapterUnlock = OutPutBool(data, ref offset);               //챕터
                    for (int iMission = 0; iMission < 5; ++iMission)
                    {
                        AManager.instance.ChapterClass[iChapter].MissionUnlock[iMission] = OutPutInt(data, ref offset);         //미션

                        for (int k = 0; k < 3; ++k)
                        {
                            AManager.instance.ChapterClass[iChapter].MissionResult[iMission, k] = OutPutInt(data, ref offset);     //미션
                        }                        
                }
                }

                AManager.instance.GameSaveClass.SaveCheck = OutPutBool(data, ref offset);
                AManager.instance.GameSaveClass.ClearCheck = OutPutBool(data, ref offset);
                AManager.instance.GameSaveClass.AreaPoint = OutPutInt(data, ref offset);
                AManager.instance.GameSaveClass.PlayHeroIndex = OutPutInt(data, ref offset);
                AManager.instance.GameSaveClass.ChapterNowIndex = OutPutInt(data, ref offset);
                AManager.instance.GameSaveClass.MissionNowIndex = OutPutInt(data, ref offset);
                AManager.instance.GameSaveClass.GameLevel = OutPutInt(data, ref offset);
                AManager.instance.GameSaveClass.BattlePoint = OutPutInt(data, ref offset);
                AManager.instance.GameSaveClass.ComboPoint = OutPutInt(data, ref offset);
                AManager.instance.GameSaveClass.ClearTime = OutPutInt(data, ref offset);
                AManager.instance.GameSaveClass.DamagePoint = OutPutInt(data, ref offset);
                AManager.instance.GameSaveClass.PowerPoint = OutPutInt(data, ref offset);

                // The six position and rotation floats are read only to move offset past them.
                float dummyF = 0;

                dummyF = OutPutFloat(data, ref offset);
                dummyF = OutPutFloat(data, ref offset);
                dummyF = OutPutFloat(data, ref offset);
                dummyF = OutPutFloat(data, ref offset);
                dummyF = OutPutFloat(data, ref offset);
                dummyF = OutPutFloat(data, ref offset);

            // Copies slot 1 out, then zeroes it in data so the buffer matches what FileSave
            // hashed.
            Array.Copy(data, offset,md5test , 0, 16);
            Array.Clear(data, offset, 16);
            offset += 16;                //md5 추가

            // The first half of the device id sits right after slot 1.
            Array.Copy(data, offset, fileUID, 0, 16);
            offset += 16;

                for (int i = 0; i < 5; ++i)      //영웅수 5명
                {
                    AManager.instance.HeroClass[i].Unlock = OutPutBool(data, ref offset);         //언락
                    AManager.instance.HeroClass[i].Level = OutPutInt(data, ref offset);          //레벨
                    AManager.instance.HeroClass[i].Exp = OutPutInt(data, ref offset);            //경험치
                    AManager.instance.HeroClass[i].StatPoint = OutPutInt(data, ref offset);      //스탯포인트
                    for (int j = 0; j < 3; ++j)
                        AManager.instance.HeroClass[i].MainStat[j] = OutPutInt(data, ref offset);         //스탯

  
                    AManager.instance.HeroClass[i].Health = OutPutFloat(data, ref offset);              //헬스
                    AManager.instance.HeroClass[i].Energy = OutPutFloat(data, ref offset);              //에너지
                    for (int k = 0; k < 10; ++k)
                        AManager.instance.HeroClass[i].CostumeUnlock[k] = OutPutBool(data, ref offset);       //의상 언락 [캐릭터(5)*의상(10)=50]

                    AManager.instance.HeroClass[i].NowCostume = OutPutInt(data, ref offset);             //현재코스튬
                    AManager.instance.HeroClass[i].SkillPoint = OutPutInt(data, ref offset);                 //스킬포인트

                    for (int k = 0; k < 6; ++k)
                    {
                        AManager.instance.HeroClass[i].ActiveSkillLevel[k] = OutPutInt(data, ref offset);    //캐릭터별 스킬 레벨에 저장보다는 ID를 저장하면서 레벨도 기록하는 방식 선택
                        AManager.instance.HeroClass[i].ActiveSkillCoolTime[k] = OutPutFloat(data, ref offset);
                        AManager.instance.HeroClass[i].ActiveSkillMaxTime[k] = OutPutFloat(data, ref offset);
                        AManager.instance.HeroClass[i].PassiveSkillLevel[k]  = OutPutInt(data, ref offset);
                    }

                    for (int k = 0; k < 5; ++k)
                    {
                        AManager.instance.HeroClass[i].SkillSlot[k] = OutPutInt(data, ref offset);       //스킬을 담을 슬롯 [ ID로 저장 ]
                    }

                    for (int k = 0; k < 3; ++k)
                    {
                        AManager.instance.HeroClass[i].SupportCardSlot[k] = OutPutInt(data, ref offset);       //서포트 카드 슬롯
                    }
                }

                // Same step for slot 2: copy the second half of the digest out, then zero it
                // before hashing.
                Array.Copy(data, offset, md5test, 16, 16);
                Array.Clear(data, offset, 16);
                offset += 16;                //md5 추가
                Array.Copy(data, offset, fileUID, 16, 16);
                offset += 16;

                for (int i = 0; i < 30; ++i) {
                    AManager.instance.SupportCardClass.SupportCardUnlock[i] = OutPutInt(data, ref offset);
                    AManager.instance.SupportCardClass.SupportCardLevel[i] = OutPutInt(data, ref offset);
                }

                // The byte count comes from the UserIndex array already in memory.
                Array.Copy(data, offset, AManager.instance.GameSaveClass.UserIndex, 0, AManager.instance.GameSaveClass.UserIndex.Length);
                offset += AManager.instance.GameSaveClass.UserIndex.Length;

                AManager.instance.GameSaveClass.UserRegister = OutPutBool(data, ref offset);         //회원등록
                AManager.instance.GameSaveClass.PersonalRegister = OutPutBool(data, ref offset);         //개인정보동의
            #endregion
        }

        // Every value above is already in AManager.instance when this check runs; on failure
        // DBFileReset replaces the save objects with defaults and saves them. The md5test bytes
        // are turned back into the hex string for a case-insensitive compare.
        if (verifyMd5Hash(data, Encoding.Default.GetString(md5test)) == false)
        {
            DBFileReset();
            print("저장파일 틀렸다. 0 저장 파일 리셋!!!!!!!!!!!!!");
            return false;
        }
        else
        {

            // Compares only the first min(32, id length) bytes, the same length FileSave copied.
            // For example, a 40-byte id is matched on its first 32 bytes and a 20-byte id on all
            // 20.
            byte[] uID = Encoding.Default.GetBytes(AManager.instance.uID_Device);
            bool check = true;
            if (fileUID.Length < uID.Length)
            {
                for (int i = 0; i < fileUID.Length; ++i)
                {
                    if (fileUID[i] != uID[i])
                    {
                        check = false;
                        break;
                    }
                }
            }
            else
            {
                for (int i = 0; i < uID.Length; ++i)
                {
                    if (fileUID[i] != uID[i])
                    {
                        check = false;
                        break;
                    }
                }
            }

            if (check == true)
            {
                print("세이브 파일 체크 정상!");
            }
            else
            {
                // A file from another device is treated like a changed one: defaults replace its
                // data and are saved.
                DBFileReset();
                print("저장파일 틀렸다. 1 저장 파일 리셋!!!!!!!!!!!!!");
                return false;
            }

        }
        return true;
        }

    #region 로케이션 저장
    /// <summary>
    /// Zeroes the player and camera position and rotation, then writes them so the next
    /// LocationLoad finds a valid file.
    /// </summary>
    public void LocationFileReset()
    {
        for (int i = 0; i < 3; ++i)
        {
            AManager.instance.GameSaveClass.PLLocation[i] = 0;
            AManager.instance.GameSaveClass.PLRotation[i] = 0;
            AManager.instance.GameSaveClass.CALocation[i] = 0;
            AManager.instance.GameSaveClass.CARotation[i] = 0;
        }

        LocationSave();
    }

    /// <summary>
    /// Uses the same scheme as FileSave on a 512-byte buffer. Worked offsets: player position at 0
    /// to 11, slot 1 at 12, id half at 28, player rotation from 44, slot 2 at 56, id half at 72,
    /// and camera position and rotation from 88 to 111.
    /// </summary>
    public void LocationSave()
    {
        byte[] Data = new byte[512];
        short offset = 0;

        int MD5Index1 = 0;
        int MD5Index2 = 0;
        byte[] fileUID = new byte[32];

        byte[] uID = Encoding.Default.GetBytes(AManager.instance.uID_Device);

        if (fileUID.Length < uID.Length) Array.Copy(uID, 0, fileUID, 0, fileUID.Length);
        else Array.Copy(uID, 0, fileUID, 0, uID.Length);

        offset += InPutByte(Data, offset, AManager.instance.GameSaveClass.PLLocation[0]);
        offset += InPutByte(Data, offset, AManager.instance.GameSaveClass.PLLocation[1]);
        offset += InPutByte(Data, offset, AManager.instance.GameSaveClass.PLLocation[2]);

        MD5Index1 = offset;
        offset += 16;
        Array.Copy(fileUID, 0, Data, offset, 16);
        offset += 16;

        offset += InPutByte(Data, offset, AManager.instance.GameSaveClass.PLRotation[0]);
        offset += InPutByte(Data, offset, AManager.instance.GameSaveClass.PLRotation[1]);
        offset += InPutByte(Data, offset, AManager.instance.GameSaveClass.PLRotation[2]);

        MD5Index2 = offset;
        offset += 16;
        Array.Copy(fileUID, 16, Data, offset, 16);
        offset += 16;

        offset += InPutByte(Data, offset, AManager.instance.GameSaveClass.CALocation[0]);
        offset += InPutByte(Data, offset, AManager.instance.GameSaveClass.CALocation[1]);
        offset += InPutByte(Data, offset, AManager.instance.GameSaveClass.CALocation[2]);

        offset += InPutByte(Data, offset, AManager.instance.GameSaveClass.CARotation[0]);
        offset += InPutByte(Data, offset, AManager.instance.GameSaveClass.CARotation[1]);
        offset += InPutByte(Data, offset, AManager.instance.GameSaveClass.CARotation[2]);

        // The hash covers all 512 bytes with both slots zero, which is the state LocationLoad
        // rebuilds before checking.
        byte[] md5byte = Encoding.Default.GetBytes(getMd5Hash(Data));
        Array.Copy(md5byte, 0, Data, MD5Index1, 16);
        Array.Copy(md5byte, 16, Data, MD5Index2, 16);

        {
            MP_FILE_PROPERTY FileProperty;
            MP_FilePropertyInit(out FileProperty);

            int iRet = MP_FileEncrypt(Data, (uint)Data.Length, SaveDirName + "/", SaveLocationName, FileProperty);

        }
    }
    /// <summary>
    /// Reads the location file into the player and camera position and rotation arrays. Returns
    /// true only when decryption, the digest and the device id all pass. A changed or incomplete
    /// file or a failed check calls LocationFileReset; any other decrypt status returns false.
    /// </summary>
    public bool LocationLoad()
    {
        byte[] Data = new byte[512];
        int offset = 0;

        byte[] md5test = new byte[32];
        byte[] fileUID = new byte[32];

        {
            MP_FILE_PROPERTY FileProperty;
            MP_FilePropertyInit(out FileProperty);

            IntPtr pBufferEncrypt;
            uint uiBufferEncryptSize;

            int iRet = MP_FileDecrypt(SaveDirName + "/", SaveLocationName, out pBufferEncrypt, out uiBufferEncryptSize, FileProperty);
            // Logs the raw decrypt status for every load.
            Debug.Log("로케이션 파일 로드 상태 = "+iRet);
            if (iRet == 0)
            {
                Marshal.Copy(pBufferEncrypt, Data, 0, (int)uiBufferEncryptSize);

            }
            else if (iRet == (int)MP_STATUS.MP_STATUS_FILE_MODIFIED_BUFFER || iRet == (int)MP_STATUS.MP_STATUS_FILE_INCOMPLETE_BUFFER)
            {
                LocationFileReset();

                return false;
            }
            else
            {
                return false;
            }
        }
        {
            #region 데이터 읽기


            // The reads follow the LocationSave order, with the two slots between the groups.
            AManager.instance.GameSaveClass.PLLocation[0] = OutPutFloat(Data, ref offset);
            AManager.instance.GameSaveClass.PLLocation[1] = OutPutFloat(Data, ref offset);
            AManager.instance.GameSaveClass.PLLocation[2] = OutPutFloat(Data, ref offset);

            // Copies slot 1 out and zeroes it so the hash sees the same bytes LocationSave hashed.
            Array.Copy(Data, offset, md5test, 0, 16);
            Array.Clear(Data, offset, 16);
            offset += 16;                //md5 추가
            Array.Copy(Data, offset, fileUID, 0, 16);
            offset += 16;

            AManager.instance.GameSaveClass.PLRotation[0] = OutPutFloat(Data, ref offset);
            AManager.instance.GameSaveClass.PLRotation[1] = OutPutFloat(Data, ref offset);
            AManager.instance.GameSaveClass.PLRotation[2] = OutPutFloat(Data, ref offset);


            // Same step for slot 2 after the player rotation.
            Array.Copy(Data, offset, md5test, 16, 16);
            Array.Clear(Data, offset, 16);
            offset += 16;                //md5 추가
            Array.Copy(Data, offset, fileUID, 16, 16);
            offset += 16;

            AManager.instance.GameSaveClass.CALocation[0] = OutPutFloat(Data, ref offset);
            AManager.instance.GameSaveClass.CALocation[1] = OutPutFloat(Data, ref offset);
            AManager.instance.GameSaveClass.CALocation[2] = OutPutFloat(Data, ref offset);
            AManager.instance.GameSaveClass.CARotation[0] = OutPutFloat(Data, ref offset);
            AManager.instance.GameSaveClass.CARotation[1] = OutPutFloat(Data, ref offset);
            AManager.instance.GameSaveClass.CARotation[2] = OutPutFloat(Data, ref offset);







            // When the hash or id check fails here, the location file is reset as a changed one is.
            if (verifyMd5Hash(Data, Encoding.Default.GetString(md5test)) == false)
            {
                LocationFileReset();
                print("Location Save Data Fail");
                return false;
            }
            else
            {

                // Uses the same min-length comparison as FileLoad.
                byte[] uID = Encoding.Default.GetBytes(AManager.instance.uID_Device);
                bool check = true;
                if (fileUID.Length < uID.Length)
                {
                    for (int i = 0; i < fileUID.Length; ++i)
                    {
                        if (fileUID[i] != uID[i])
                        {
                            check = false;
                            break;
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < uID.Length; ++i)
                    {
                        if (fileUID[i] != uID[i])
                        {
                            check = false;
                            break;
                        }
                    }
                }

                if (check == true)
                {
                    print("Location Save Data OK");
                }
                else
                {
                    LocationFileReset();
                    print("Location Save Data Fail 22");
                    return false;
                }

            }
            #endregion
        }

        return true;
    }    
    #endregion

    #region 출력

    //기본 형식으로 하는 출력
    short InPutByte(byte[] OutPutData, short OutPutStartIndex, bool InPutData)
    {
        // BitConverter writes one byte for a bool. The return value is what each caller adds to
        // its offset.
        byte[] bytes = System.BitConverter.GetBytes(InPutData);
        Array.Copy(bytes, 0, OutPutData, OutPutStartIndex, bytes.Length);
        return (short)bytes.Length;
    }

    short InPutByte(byte[] OutPutData, short OutPutStartIndex, short InPutData)
    {
        // Two bytes in the machine's byte order. The OutPut readers use the same BitConverter
        // order.
        byte[] bytes = System.BitConverter.GetBytes(InPutData);
        Array.Copy(bytes, 0, OutPutData, OutPutStartIndex, bytes.Length);

        return (short)bytes.Length;
    }

    short InPutByte(byte[] OutPutData, short OutPutStartIndex, int InPutData)
    {
        // Four bytes, read back by OutPutInt.
        byte[] bytes = System.BitConverter.GetBytes(InPutData);
        Array.Copy(bytes, 0, OutPutData, OutPutStartIndex, bytes.Length);

        return (short)bytes.Length;
    }

    short InPutByte(byte[] OutPutData, short OutPutStartIndex, float InPutData)
    {
        // Four bytes, read back by OutPutFloat.
        byte[] bytes = System.BitConverter.GetBytes(InPutData);
        Array.Copy(bytes, 0, OutPutData, OutPutStartIndex, bytes.Length);

        return (short)bytes.Length;
    }

    //string InputByte
    short InPutByte(byte[] OutPutData, short OutPutStartIndex, string InPutData)
    {
        
        // UTF-8 bytes with no length stored. A reader needs the count from elsewhere, such as from
        // InPutStringLength written before it.
        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(InPutData);
        Array.Copy(bytes, 0, OutPutData, OutPutStartIndex, bytes.Length);
        return (short)bytes.Length;
    }

    short InPutStringLength(byte[] OutPutData, short OutPutStartIndex, string InPutData)
    {

        // Writes the UTF-8 byte count as a 2-byte short. For example, "abc" gives 3, and a
        // character that takes two UTF-8 bytes counts as 2.
        short InPutLength = (short)System.Text.Encoding.UTF8.GetBytes(InPutData).Length;
        return InPutByte(OutPutData, OutPutStartIndex, InPutLength);        

  
    }

    bool OutPutBool(byte[] OutPutData, ref int OutPutStartIndex)
    {
        // ToBoolean reads one byte and treats any nonzero value as true.
        bool OutPutValue = System.BitConverter.ToBoolean(OutPutData, OutPutStartIndex);
        OutPutStartIndex += 1;
        return OutPutValue;
    }

    short OutPutShort(byte[] OutPutData, ref int OutPutStartIndex)
    {
        // Reads two bytes and moves the index by 2.
        short OutPutValue = System.BitConverter.ToInt16(OutPutData, OutPutStartIndex);
        OutPutStartIndex += 2;
        return OutPutValue;
    }

    int OutPutInt(byte[] OutPutData, ref int OutPutStartIndex)
    {
        // Reads four bytes and moves the index by 4.
        int OutPutValue = System.BitConverter.ToInt32(OutPutData, OutPutStartIndex);
        OutPutStartIndex += 4;
        return OutPutValue;
    }

    float OutPutFloat(byte[] OutPutData, ref int OutPutStartIndex)
    {
        // Reads four bytes as a float and moves the index by 4.
        float OutPutValue = System.BitConverter.ToSingle(OutPutData, OutPutStartIndex);
        OutPutStartIndex += 4;
        return OutPutValue;
    }

    string OutPutString(byte[] OutPutData, ref int OutPutStartIndex, int OutPutDataSize)
    {
        // Takes exactly OutPutDataSize bytes, which the caller must already know, for example from
        // a length read with OutPutShort.
        string OutPutValue = System.Text.Encoding.UTF8.GetString(OutPutData, OutPutStartIndex, OutPutDataSize);
        OutPutStartIndex += OutPutDataSize;
        return OutPutValue;
    }
    #endregion

    /// <summary>
    /// Native entry points. The code here treats a return of 0 as success and compares other values
    /// with MP_STATUS members.
    /// </summary>
    [DllImport("MProtect", EntryPoint = "MP_FileEncrypt")]
    static extern int MP_FileEncrypt(byte[] inputBuffer, uint inputBufferSize, string filePath, string fileName, MP_FILE_PROPERTY mpFileProperty);
    [DllImport("MProtect", EntryPoint = "MP_FileDecrypt")]
    static extern int MP_FileDecrypt(string filePath, string fileName, out IntPtr outputBuffer, out uint outputBufferSize, MP_FILE_PROPERTY mpFileProperty);
    [DllImport("MProtect", EntryPoint = "MP_FilePropertyInit")]
    static extern void MP_FilePropertyInit(out MP_FILE_PROPERTY mpFileProperty);

    [DllImport("MProtect", EntryPoint = "MP_MemoryInit")]
    static extern int MP_MemoryInit(int pLevel);
    [DllImport("MProtect", EntryPoint = "MP_MemoryNew")]
    static extern int MP_MemoryNew(IntPtr myObjectPtr, uint myObjectSize, string myObjectName);
    [DllImport("MProtect", EntryPoint = "MP_MemoryLogic")]
    static extern int MP_MemoryLogic();

    string getMd5Hash(byte[] input)
    {
        // Creates a new MD5 object on each call. The 16-byte digest becomes 32 lowercase hex
        // characters, which is why each file splits it into two 16-byte slots.
        MD5 md5Hash = MD5.Create();

        // Compute the hash of the input bytes.
        Byte[] data = md5Hash.ComputeHash(input);
        // Loop through each byte of the hashed data  
        // and format each one as a hexadecimal string. 

        StringBuilder sBuilder = new StringBuilder();
        for (int i = 0; i < data.Length; i++)
        {
            sBuilder.Append(data[i].ToString("x2"));
        }

        // Return the hexadecimal string. 
        return sBuilder.ToString();
    }

    // Verify a hash against a string.
    bool verifyMd5Hash(byte[] input, string hash)
    {
        // Hash the input.
        string hashOfInput = getMd5Hash(input);

        // Create a StringComparer an compare the hashes.
        StringComparer comparer = StringComparer.OrdinalIgnoreCase;

        // OrdinalIgnoreCase makes upper- and lowercase hex digits compare equal.
        if (0 == comparer.Compare(hashOfInput, hash))
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    #region 업그레이드 파일
    //upgradeFileSave
    public void upgradeFileSave()
    {
        
        // Writes the flags file: four bools, three ints and two floats, which fill 24 bytes at the
        // front of a 512-byte buffer. It has no digest or device-id slots, so loading accepts it
        // on the decrypt status alone.
        short offset = 0;
        byte[] Data = new byte[512];
        
        for(int i = 0; i < Data.Length; ++i)
            Data[i] = 0;



        // The order must match upgradeFileLoad read for read.
        offset += InPutByte(Data, offset, AManager.instance.isCPI);
        offset += InPutByte(Data, offset, AManager.instance.isComment);
        offset += InPutByte(Data, offset, AManager.instance.isDummy1);
        offset += InPutByte(Data, offset, AManager.instance.isDummy2);
        offset += InPutByte(Data, offset, AManager.instance.intDummy1);
        offset += InPutByte(Data, offset, AManager.instance.intDummy2);
        offset += InPutByte(Data, offset, AManager.instance.googlePurchaseNum);
        offset += InPutByte(Data, offset, AManager.instance.floatDummy1);
        offset += InPutByte(Data, offset, AManager.instance.floatDummy2);

        MP_FILE_PROPERTY FileProperty;
        MP_FilePropertyInit(out FileProperty);

        // Encrypts all 512 bytes into SaveDirName/updateName.
        int iRet = MP_FileEncrypt(Data, (uint)Data.Length, SaveDirName + "/", updateName, FileProperty);
        
    }


    /// <summary>
    /// Reads the flags back into AManager.instance in the same order as upgradeFileSave and returns
    /// true on success.
    /// </summary>
    bool upgradeFileLoad()
    {
        byte[] Data = new byte[512];
        int offset = 0;


        MP_FILE_PROPERTY FileProperty;
        MP_FilePropertyInit(out FileProperty);

        IntPtr pBufferEncrypt;
        uint uiBufferEncryptSize;

        int iRet = MP_FileDecrypt(SaveDirName + "/", updateName, out pBufferEncrypt, out uiBufferEncryptSize, FileProperty);

        // 0 means success, and the decrypted bytes are copied into Data.
        if (iRet == 0)
        {
            Marshal.Copy(pBufferEncrypt, Data, 0, (int)uiBufferEncryptSize);

        }
        else if (iRet == (int)MP_STATUS.MP_STATUS_FILE_MODIFIED_BUFFER || iRet == (int)MP_STATUS.MP_STATUS_FILE_INCOMPLETE_BUFFER)
        {
            // On a changed or incomplete file only isComment and isCPI are cleared before the
            // rewrite. The other fields are saved with whatever values memory holds.
            AManager.instance.isComment = false;
            AManager.instance.isCPI = false;
            upgradeFileSave();
            return false;
        }
        else
        {
            // Any other status returns false and writes nothing.
            return false;
        }

        // 24 bytes are read in total: 1 + 1 + 1 + 1 + 4 + 4 + 4 + 4 + 4.
        AManager.instance.isCPI = OutPutBool(Data, ref offset);
        AManager.instance.isComment = OutPutBool(Data, ref offset);
        AManager.instance.isDummy1=OutPutBool(Data, ref offset);
        AManager.instance.isDummy2=OutPutBool(Data, ref offset);
        AManager.instance.intDummy1=OutPutInt(Data, ref offset);
        AManager.instance.intDummy2=OutPutInt(Data, ref offset);
        AManager.instance.googlePurchaseNum = OutPutInt(Data, ref offset);
        AManager.instance.floatDummy1=OutPutFloat(Data, ref offset);
        AManager.instance.floatDummy2=OutPutFloat(Data, ref offset);

        Debug.Log("CPI="+AManager.instance.isCPI+"  Comment="+ AManager.instance.isComment+ " inapp="+ AManager.instance.googlePurchaseNum);

        return true;
    }
    #endregion

}
