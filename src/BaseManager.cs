/*
 * Exposes Unity engine operations to Lua as global C functions, and offers a reflection helper
 * object to Lua. Constructing BaseManager, which init does, points each LuaCSFunction field at a
 * static handler in this class or another class and binds it as a Lua global on
 * LuaManager.luaState. It also hooks Unity's log so that errors and exceptions are queued for
 * LuaManager with a Lua traceback. init then stores the instance in Lua as cs_Base, through which
 * Lua reaches the public instance methods that create objects, call methods and set members by
 * reflection. Most static handlers read arguments by 1-based stack index, pop them, push results
 * and return how many they pushed.
 */
using System;
using LuaInterface;
using UnityEngine;
using System.IO;
using System.Reflection;

/// <summary>
/// Apart from the delegate fields, an instance holds no state. The constructor's effect is global
/// registration on LuaManager.luaState, and the public instance methods are used from Lua through
/// the cs_Base reference that init stores.
/// </summary>
public class BaseManager
{
    #region Lua 函数
    /// <summary>
    /// Each field holds a delegate whose native function pointer is handed to Lua in the
    /// constructor. Keeping it in a field of the object that init stores in Lua keeps the delegate
    /// reachable. A collected delegate would leave Lua holding a stale pointer. The handlers
    /// themselves are static methods.
    /// </summary>
    LuaCSFunction CsSetMainTexture;
    LuaCSFunction CsSetMaterial;
    LuaCSFunction CsSetScale;
    LuaCSFunction CsSetPosition;
    LuaCSFunction CsWorldToScreenPoint;
    LuaCSFunction CsScreenPointToRay;
    LuaCSFunction CsInitObjectArr;
    LuaCSFunction CsInitClass;
    LuaCSFunction CsRotate;


    LuaCSFunction CsSetActive;
    LuaCSFunction CsSetName;
    LuaCSFunction CsGetName;
    LuaCSFunction CsFindChild;
    LuaCSFunction CsGetComponent;
    LuaCSFunction CsGetComponentInChildren;

    LuaCSFunction CsGetComponentsInChildren;
    LuaCSFunction CsSetParent;

    /// <summary>
    /// The byte, socket and CRC groups point at static handlers in HHByteArray, HHSocket and CRC16.
    /// Only the delegate and the global name are chosen in this class.
    /// </summary>
    LuaCSFunction CsByteClear;
    LuaCSFunction CsByteJoinShort;
    LuaCSFunction CsByteReadBool;
    LuaCSFunction CsByteReadByte;
    LuaCSFunction CsByteReadbytes;
    LuaCSFunction CsByteReadInt;
    LuaCSFunction CsByteReadShort;
    LuaCSFunction CsByteReadUTF_1;
    LuaCSFunction CsByteReadUTF_2;
    LuaCSFunction CsByteWriteByte;
    LuaCSFunction CsByteWriteBytes;
    LuaCSFunction CsByteWriteInt;
    LuaCSFunction CsByteWriteShort;
    LuaCSFunction CsByteWriteUTF_1;
    LuaCSFunction CsByteWriteUTF_2;
    LuaCSFunction CsByteGetLength;

    LuaCSFunction CsSocketSendData;
    LuaCSFunction CsSocketUpdate;
    LuaCSFunction CsSocketConnected;

    LuaCSFunction CsCrc;
    LuaCSFunction CsCrcReset;

    LuaCSFunction CsRaycast;
    LuaCSFunction CsRaycast2;
    LuaCSFunction CsGetMousePosition;
    LuaCSFunction CsGetMoveTouchInfo;
    LuaCSFunction CsGetTouchInfo;
    LuaCSFunction CsGetTouch;
    LuaCSFunction CsGetTouchCount;
    LuaCSFunction CsGetTouchs;
    LuaCSFunction CsGetKeyDown;


    LuaCSFunction CsLoad;
    LuaCSFunction CsCurrentEventEqualsType;

    LuaCSFunction CsUnloadAsset;
    LuaCSFunction CsInstantiate;
    LuaCSFunction CsInstantiateInParent;
    LuaCSFunction CsDestroy;
    LuaCSFunction CsCreateGUIStyle;



    //Path Find
    LuaCSFunction CsFindPath;
    LuaCSFunction CsAddPathPoint;
    LuaCSFunction CsAddPathLine;
    LuaCSFunction CsAnimationPlay;

    //Audio
    LuaCSFunction CsAudioStop;
    LuaCSFunction CsAudioPlayOneShot;
    LuaCSFunction CsAudioPlayLoop;
    LuaCSFunction CsAudioStopLoop;
    LuaCSFunction CsSetAudioListenerEnabled;


    LuaCSFunction CsPrint;
    LuaCSFunction CsFindType;
    LuaCSFunction CsGetValue;
    LuaCSFunction CsGetTime;
    LuaCSFunction CsSetHeroPosition;
    LuaCSFunction CsSetSeagull;
    LuaCSFunction CsAddBullet;
    LuaCSFunction CsCheckStack;
    LuaCSFunction CsPushStack;
    LuaCSFunction CsSetColor;
    LuaCSFunction CsCreateColor;
    LuaCSFunction CsSet3DText;
    LuaCSFunction CsSetHpBar;
    LuaCSFunction CsSet3DTextDepth;
    LuaCSFunction CsEmit;
    LuaCSFunction CsTranslateParticle;
    LuaCSFunction CsClearParticle;
    LuaCSFunction CsStopEmit;
    LuaCSFunction CsIsNull;

    //自定义Loader
    LuaCSFunction CsStringLength;
    LuaCSFunction CsStringSub;
    LuaCSFunction CSLoader;
    #endregion

    /// <summary>
    /// Requires LuaManager.luaState to exist already. Each binding pairs lua_pushstdcallcfunction,
    /// which pushes the delegate onto the Lua stack as a C function, with lua_setglobal, which pops
    /// it into the named global, so each pair leaves the stack as it found it. Scripts call the
    /// global names, so changing a string breaks scripts that use the old name. A name need not
    /// match its method: CsInitClass is bound to InitClass2 and CsPrint to LuaPrint.
    /// </summary>
    public BaseManager()
    {
        // Every Unity log message now passes through LogCallback, which keeps only errors and
        // exceptions.
        Application.RegisterLogCallback(new Application.LogCallback(LogCallback));
        //get components
        CsGetName = GetName;
        CsSetName = SetName;
        CsSetMaterial = SetMaterial;
        CsSetMainTexture = SetMainTexture;
        CsSetScale = SetScale;
        CsSetPosition = SetPosition;
        CsRotate = Rotate;
        CsWorldToScreenPoint = WorldToScreenPoint;
        CsScreenPointToRay = ScreenPointToRay;
        CsInitObjectArr = InitObjectArr;
        CsInitClass = InitClass2;
        CsSetActive = SetActive;
        CsFindChild = FindChild;
        CsGetComponent = GetComponent;
        CsGetComponentInChildren = GetComponentInChildren;
        CsSetParent = SetParent;
        CsGetComponentsInChildren = GetComponentsInChildren;

        // Each field must be assigned before it is pushed, because the push reads the field's
        // current value.
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsSetMainTexture);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsSetMainTexture");

        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsGetName);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsGetName");

        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsSetName);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsSetName");
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsSetMaterial);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsSetMaterial");

        //set property of transform
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsSetActive);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsSetActive");

        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsSetPosition);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsSetPosition");

        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsSetScale);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsSetScale");

        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsRotate);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsRotate");

        //find component
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsWorldToScreenPoint);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsWorldToScreenPoint");

        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsScreenPointToRay);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsScreenPointToRay");

        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsInitObjectArr);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsInitObjectArr");

        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsInitClass);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsInitClass");



        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsFindChild);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsFindChild");

        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsGetComponent);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsGetComponent");


        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsGetComponentInChildren);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsGetComponentInChildren");

        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsSetParent);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsSetParent");

        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsGetComponentsInChildren);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsGetComponentsInChildren");

        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsSetActive);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsSetActive");

        // byte
        CsByteClear = HHByteArray.LuaClear;
        CsByteJoinShort = HHByteArray.LuaJoinShort;
        CsByteReadBool = HHByteArray.LuaReadBool;
        CsByteReadByte = HHByteArray.LuaReadByte;
        CsByteReadbytes = HHByteArray.LuaReadbytes;
        CsByteReadInt = HHByteArray.LuaReadInt;
        CsByteReadShort = HHByteArray.LuaReadShort;
        CsByteReadUTF_1 = HHByteArray.LuaReadUTF_1;
        CsByteReadUTF_2 = HHByteArray.LuaReadUTF_2;
        CsByteWriteByte = HHByteArray.LuaWriteByte;
        CsByteWriteBytes = HHByteArray.LuaWriteBytes;
        CsByteWriteInt = HHByteArray.LuaWriteInt;
        CsByteWriteShort = HHByteArray.LuaWriteShort;
        CsByteWriteUTF_1 = HHByteArray.LuaWriteUTF_1;
        CsByteWriteUTF_2 = HHByteArray.LuaWriteUTF_2;
        CsByteGetLength = HHByteArray.LuaGetLength;

        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsByteClear);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsByteClear");

        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsByteJoinShort);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsByteJoinShort");

        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsByteReadBool);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsByteReadBool");

        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsByteReadByte);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsByteReadByte");

        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsByteReadbytes);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsByteReadbytes");

        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsByteReadInt);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsByteReadInt");

        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsByteReadShort);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsByteReadShort");

        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsByteReadUTF_1);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsByteReadUTF_1");

        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsByteReadUTF_2);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsByteReadUTF_2");

        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsByteWriteByte);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsByteWriteByte");

        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsByteWriteBytes);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsByteWriteBytes");

        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsByteWriteInt);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsByteWriteInt");

        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsByteWriteShort);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsByteWriteShort");

        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsByteWriteUTF_1);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsByteWriteUTF_1");

        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsByteWriteUTF_2);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsByteWriteUTF_2");

        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsByteGetLength);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsByteGetLength");

        //Socket
        CsSocketSendData = HHSocket.LuaSendData;
        CsSocketUpdate = HHSocket.LuaUpdate;
        CsSocketConnected = HHSocket.LuaSocketConnected;

        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsSocketSendData);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsSocketSendData");
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsSocketUpdate);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsSocketUpdate");
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsSocketConnected);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsSocketConnected");

        //CRC
        CsCrc = CRC16.LuaCrc;
        CsCrcReset = CRC16.LuaReset;
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsCrc);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsCrc");
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsCrcReset);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsCrcReset");

        //physics
        CsRaycast = HHPhysics.LuaRaycast;
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsRaycast);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsRaycast");
        CsRaycast2 = HHPhysics.LuaRaycast2;
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsRaycast2);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsRaycast2");
        CsGetMousePosition = GetMousePosition;
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsGetMousePosition);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsGetMousePosition");
        CsGetMoveTouchInfo = GetMoveTouchInfo;
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsGetMoveTouchInfo);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsGetMoveTouchInfo");
        CsGetTouchInfo = GetTouchInfo;
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsGetTouchInfo);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsGetTouchInfo");
        CsGetTouch = GetTouch;
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsGetTouch);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsGetTouch");
        CsGetTouchs = GetTouchs;
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsGetTouchs);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsGetTouchs");
        CsGetTouchCount = GetTouchCount;
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsGetTouchCount);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsGetTouchCount");

        CsGetKeyDown = GetKeyDown;
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsGetKeyDown);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsGetKeyDown");

        CsLoad = Load;
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsLoad);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsLoad");

        CsInstantiate = Instantiate;
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsInstantiate);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsInstantiate");

        CsInstantiateInParent = InstantiateInParent;
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsInstantiateInParent);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsInstantiateInParent");


        CsDestroy = Destroy;
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsDestroy);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsDestroy");

        CsCreateGUIStyle = CreateGUIStyle;
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsCreateGUIStyle);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsCreateGUIStyle");

        CsUnloadAsset = UnloadAsset;
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsUnloadAsset);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsUnloadAsset");

        CsCurrentEventEqualsType = CurrentEventEqualsType;
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsCurrentEventEqualsType);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsCurrentEventEqualsType");

        //Find Path
        CsFindPath = PathFindManager.FindPath;
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsFindPath);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsFindPath");

        CsAddPathPoint = PathFindManager.LuaAddPathPoint;
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsAddPathPoint);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsAddPathPoint");

        CsAddPathLine = PathFindManager.LuaAddPathLine;
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsAddPathLine);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsAddPathLine");

        CsAnimationPlay = AnimationPlay;
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsAnimationPlay);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsAnimationPlay");


        //Audio
        CsAudioStop = AudioManager.LuaAudioStop;
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsAudioStop);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsAudioStop");

        CsAudioPlayOneShot = AudioManager.LuaAudioPlayOneShot;
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsAudioPlayOneShot);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsAudioPlayOneShot");

        CsAudioPlayLoop = AudioManager.LuaAudioPlayLoop;
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsAudioPlayLoop);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsAudioPlayLoop");

        CsAudioStopLoop = AudioManager.LuaAudioStopLoop;
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsAudioStopLoop);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsAudioStopLoop");

        CsSetAudioListenerEnabled = AudioManager.LuaSetAudioListenerEnabled;
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsSetAudioListenerEnabled);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsSetAudioListenerEnabled");

        CsPrint = LuaPrint;
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsPrint);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsPrint");


        CsGetValue = GetValue;
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsGetValue);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsGetValue");

        CsFindType = LuaFindType;
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsFindType);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsFindType");

        CsGetTime = LuaGetTime;
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsGetTime);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsGetTime");


        CsSetHeroPosition = SeagullList.LuaSetHeroPosition;
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsSetHeroPosition);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsSetHeroPosition");

        CsSetSeagull = SeagullList.LuaSetSeagull;
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsSetSeagull);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsSetSeagull");

        CsAddBullet = BulletList.LuaAddBullet;
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsAddBullet);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsAddBullet");

        CsCheckStack = CheckStack;
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsCheckStack);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsCheckStack");

        CsPushStack = PushStack;
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsPushStack);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsPushStack");

        CsSetColor = SetColor;
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsSetColor);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsSetColor");

        CsCreateColor = CreateColor;
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsCreateColor);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsCreateColor");

        CsSet3DText = Set3DText;
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsSet3DText);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsSet3DText");

        CsSetHpBar = SetHpBar;
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsSetHpBar);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsSetHpBar");

        CsEmit = Emit;
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsEmit);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsEmit");

        CsTranslateParticle = TranslateParticle;
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsTranslateParticle);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsTranslateParticle");

        CsClearParticle = ClearParticle;
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsClearParticle);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsClearParticle");

        CsStopEmit = StopEmit;
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsStopEmit);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsStopEmit");


        CsSet3DTextDepth = Set3DTextDepth;
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsSet3DTextDepth);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsSet3DTextDepth");

        CsIsNull = IsNull;
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsIsNull);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsIsNull");

        CsStringLength = LuaStringLength;
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsStringLength);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsStringLength");
        CsStringSub = LuaStringSub;
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CsStringSub);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CsStringSub");

        // The global is spelled CSLoader, with a capital S, unlike the other Cs-prefixed names, so
        // scripts must use that exact spelling.
        CSLoader = HHLoader.LuaLoader;
        LuaDLL.lua_pushstdcallcfunction(LuaManager.luaState, CSLoader);
        LuaDLL.lua_setglobal(LuaManager.luaState, "CSLoader");


    }

    /// <summary>
    /// Only Emit reads this value, and nothing in this class assigns it again.
    /// </summary>
    static Color color = Color.black;
    /// <summary>
    /// These are shared scratch vectors for SetPosition, SetScale, WorldToScreenPoint,
    /// ScreenPointToRay, Emit and TranslateParticle. Vector3 is a struct, so assigning one to a
    /// Transform or passing it copies the value. Each handler sets the components before use, so
    /// nothing carries over between calls. tVector3_2 is used only by Emit.
    /// </summary>
    static Vector3 tVector3 = new Vector3(0, 0, 0), tVector3_2 = new Vector3(0, 0, 0);

    /// <summary>
    /// Unity calls this for each log message. Only LogType.Error and LogType.Exception are
    /// forwarded; warnings, asserts and plain logs are ignored. The message and Unity's C# stack
    /// trace are joined with a newline into error. The Lua traceback is taken at that moment, so it
    /// shows the Lua call chain that was active when the error was logged.
    /// </summary>
    private void LogCallback(string info, string stackTrace, LogType type)
    {
        if (type == LogType.Error || type == LogType.Exception)
        {
            string tBackTrace = LuaState.translator.traceback(LuaManager.luaState);
            LuaManager.AddError(new LuaError() { error = info + "\n" + stackTrace, traceBack = tBackTrace });
        }
    }

    /// <summary>
    /// Setup entry point. The constructor does all the global registration, so calling init again
    /// registers the same globals again and replaces cs_Base with the new instance.
    /// </summary>
    public static void init()
    {
        var baseManager = new BaseManager();

        // Storing the instance in Lua exposes its public methods to scripts as cs_Base. It also
        // keeps the object, and with it the delegate fields, alive for as long as Lua holds the
        // reference.
        LuaManager.mLua["cs_Base"] = baseManager;

    }

    /// <summary>
    /// Takes an Animation and a clip name, and pushes the bool that Animation.Play returns, which
    /// is false when the clip cannot be played. Every handler with this attribute is static,
    /// because AOT platforms need the attribute to call managed methods from native code.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int AnimationPlay(IntPtr luaState)
    {
        Animation tAnimation = (Animation)LuaState.tonetobject(luaState, 1);
        string clip = LuaDLL.lua_tostring(luaState, 2);
        LuaDLL.lua_pop(luaState, 2);

        LuaDLL.lua_pushboolean(luaState, tAnimation.Play(clip));

        return 1;
    }
    /// <summary>
    /// Takes a byte array userdata and a 0-based C# index, and pushes that byte as a Lua number
    /// from 0 to 255. For example, bytes {7, 200} with index 1 gives 200. An index outside the
    /// array throws IndexOutOfRangeException.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int GetValue(IntPtr luaState)
    {
        byte[] bytes = (byte[])LuaState.tonetobject(luaState, 1);

        // The int cast truncates toward zero, so 1.9 reads index 1.
        int index = (int)LuaDLL.lua_tonumber(luaState, 2);
        LuaDLL.lua_pop(luaState, 2);


        LuaDLL.lua_pushnumber(luaState, bytes[index]);

        return 1;
    }

    /// <summary>
    /// Logs its single argument through Debug.Log and returns no values.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int LuaPrint(IntPtr luaState)
    {

        string luaStr = LuaDLL.lua_tostring(luaState, 1);
        LuaDLL.lua_pop(luaState, 1);


        // lua_tostring gives null when the argument is neither a string nor a number, for example
        // nil or a table. In that case nothing is logged.
        if (luaStr == null || luaStr.Equals(null))
        {
            return 0;
        }
        // LogCallback filters by log type, so a line logged here is never queued as a Lua error.
        Debug.Log(luaStr);



        return 0;
    }

    /// <summary>
    /// Takes no arguments and pushes Time.time, the scaled seconds since the game started, measured
    /// at the start of this frame.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int LuaGetTime(IntPtr luaState)
    {
        LuaDLL.lua_pushnumber(luaState, Time.time);
        return 1;
    }

    /// <summary>
    /// Takes a type name string and pushes the Type found by LuaState.findType. Lua can pass that
    /// Type as the type argument of CsGetComponent, CsGetComponentInChildren,
    /// CsGetComponentsInChildren or CsInitClass.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int LuaFindType(IntPtr luaState)
    {
        string luaStr = LuaDLL.lua_tostring(luaState, 1);
        LuaDLL.lua_pop(luaState, 1);


        Type luaType = LuaState.findType(luaStr);

        LuaState.pushnetobject(luaState, luaType);

        return 1;
    }

    /// <summary>
    /// Takes an EventType value. Event.current is set only while Unity processes an IMGUI event,
    /// such as inside OnGUI. Called anywhere else, it is null and this call throws.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int CurrentEventEqualsType(IntPtr luaState)
    {
        // The object at index 1 is unboxed as int before the enum cast, so it must reach C# as a
        // boxed int or int-based enum. A boxed double makes the unboxing throw
        // InvalidCastException.
        EventType et = (EventType)(int)LuaState.tonetobject(luaState, 1);
        LuaDLL.lua_pop(luaState, 1);

        bool b = Event.current.type.Equals(et);

        LuaDLL.lua_pushboolean(luaState, b);

        return 1;
    }

    /// <summary>
    /// Follows the same unboxing rule, but for KeyCode. Input.GetKeyDown is true only in the frame
    /// the key went down, so Lua has to poll it every frame.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetKeyDown(IntPtr luaState)
    {
        KeyCode keyCode = (KeyCode)(int)LuaState.tonetobject(luaState, 1);
        LuaDLL.lua_pop(luaState, 1);

        LuaDLL.lua_pushboolean(luaState, Input.GetKeyDown(keyCode));
        return 1;
    }

    /// <summary>
    /// Pushes Input.mousePosition as a .NET Vector3 object rather than as numbers. It holds pixel
    /// coordinates, with z equal to zero.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetMousePosition(IntPtr luaState)
    {
        LuaState.pushnetobject(luaState, Input.mousePosition);

        return 1;
    }

    /// <summary>
    /// Takes a touch index, which must be below Input.touchCount. Returns four numbers: screen x,
    /// screen y, then the movement since the last frame in x and y.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetMoveTouchInfo(IntPtr luaState)
    {
        int index = (int)LuaDLL.lua_tonumber(luaState, 1);
        LuaDLL.lua_pop(luaState, 1);
        Touch touch = Input.GetTouch(index);
        Vector2 pos = touch.position;
        // The delta is reported only for TouchPhase.Moved; any other phase returns zeros. For
        // example, a touch at (100, 200) in phase Began returns 100, 200, 0, 0.
        if (touch.phase == TouchPhase.Moved)
        {
            Vector2 delta = touch.deltaPosition;

            LuaDLL.lua_pushnumber(luaState, pos.x);
            LuaDLL.lua_pushnumber(luaState, pos.y);
            LuaDLL.lua_pushnumber(luaState, delta.x);
            LuaDLL.lua_pushnumber(luaState, delta.y);
        }
        else
        {
            LuaDLL.lua_pushnumber(luaState, pos.x);
            LuaDLL.lua_pushnumber(luaState, pos.y);
            LuaDLL.lua_pushnumber(luaState, 0);
            LuaDLL.lua_pushnumber(luaState, 0);
        }

        return 4;
    }
    /// <summary>
    /// Returns the same four numbers as GetMoveTouchInfo, but passes the delta through for every
    /// phase.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetTouchInfo(IntPtr luaState)
    {
        int index = (int)LuaDLL.lua_tonumber(luaState, 1);
        LuaDLL.lua_pop(luaState, 1);
        Touch touch = Input.GetTouch(index);
        Vector2 pos = touch.position;
        Vector2 delta = touch.deltaPosition;

        LuaDLL.lua_pushnumber(luaState, pos.x);
        LuaDLL.lua_pushnumber(luaState, pos.y);
        LuaDLL.lua_pushnumber(luaState, delta.x);
        LuaDLL.lua_pushnumber(luaState, delta.y);

        return 4;
    }
    /// <summary>
    /// Pushes the Touch struct itself as a .NET object. The index must be below Input.touchCount.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetTouch(IntPtr luaState)
    {
        int index = (int)LuaDLL.lua_tonumber(luaState, 1);
        LuaDLL.lua_pop(luaState, 1);
        LuaState.pushnetobject(luaState, Input.GetTouch(index));
        return 1;
    }
    /// <summary>
    /// Pushes the whole Input.touches array as one .NET object, not as a Lua table.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetTouchs(IntPtr luaState)
    {
        LuaState.pushnetobject(luaState, Input.touches);
        return 1;
    }
    /// <summary>
    /// Pushes the touch count. Valid indexes for CsGetTouch, CsGetTouchInfo and CsGetMoveTouchInfo
    /// run from 0 to this count minus one.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetTouchCount(IntPtr luaState)
    {
        LuaDLL.lua_pushnumber(luaState, Input.touchCount);
        return 1;
    }

    /// <summary>
    /// Takes a resource path and pushes whatever Resources.Load returns for it. tName is declared
    /// outside the try so the catch can include the name in its report.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Load(IntPtr luaState)
    {
        string tName = null;
        try
        {
            tName = LuaDLL.lua_tostring(luaState, 1);

            LuaDLL.lua_pop(luaState, 1);
            LuaState.pushnetobject(luaState, Resources.Load(tName));

            return 1;
        }
        catch (Exception e)
        {
            // On an exception, the Lua function AppearEvent receives LuaEventType.AssetError plus
            // the name and the exception text. The handler then returns no values, so the Lua
            // caller sees nil.
            LuaFunction func = LuaManager.GetFunction("AppearEvent");
            LuaManager.CallFunction(func, null, LuaEventType.AssetError, tName + "\n" + e.ToString());
        }
        return 0;
    }
    /// <summary>
    /// Takes any UnityEngine.Object and pushes a new clone of it. The argument itself is left
    /// unchanged.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Instantiate(IntPtr luaState)
    {
        UnityEngine.Object original = (UnityEngine.Object)LuaState.tonetobject(luaState, 1);
        LuaDLL.lua_pop(luaState, 1);
        original = GameObject.Instantiate(original);
        LuaState.pushnetobject(luaState, original);

        return 1;
    }

    /// <summary>
    /// Takes a template GameObject, a Transform whose values are copied, and the parent Transform,
    /// and pushes the clone.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int InstantiateInParent(IntPtr luaState)
    {
        GameObject g1 = (GameObject)LuaState.tonetobject(luaState, 1);
        Transform t1 = (Transform)LuaState.tonetobject(luaState, 2);
        Transform p1 = (Transform)LuaState.tonetobject(luaState, 3);
        LuaDLL.lua_pop(luaState, 3);

        GameObject clone = GameObject.Instantiate(g1) as GameObject;
        Transform tran = clone.transform;
        // The parent is assigned before the local values, so the next three lines are measured
        // relative to p1. The clone takes t1's localScale and localRotation, and uses t1's
        // position as its localPosition.
        tran.parent = p1;
        tran.localScale = t1.localScale;
        tran.localPosition = t1.position;
        tran.localRotation = t1.localRotation;
        LuaState.pushnetobject(luaState, clone);

        return 1;
    }

    /// <summary>
    /// Takes eleven arguments, popped together: a ParticleEmitter, position x y z, velocity x y z,
    /// size, energy, rotation and angular velocity. Emits one particle and returns nothing.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Emit(IntPtr luaState)
    {
        ParticleEmitter emitter = (ParticleEmitter)LuaState.tonetobject(luaState, 1);
        float posX = (float)LuaDLL.lua_tonumber(luaState, 2);
        float posY = (float)LuaDLL.lua_tonumber(luaState, 3);
        float posZ = (float)LuaDLL.lua_tonumber(luaState, 4);
        float velX = (float)LuaDLL.lua_tonumber(luaState, 5);
        float velY = (float)LuaDLL.lua_tonumber(luaState, 6);
        float velZ = (float)LuaDLL.lua_tonumber(luaState, 7);
        float size = (float)LuaDLL.lua_tonumber(luaState, 8);
        float energy = (float)LuaDLL.lua_tonumber(luaState, 9);
        float rotation = (float)LuaDLL.lua_tonumber(luaState, 10);
        float angularVelocity = (float)LuaDLL.lua_tonumber(luaState, 11);
        LuaDLL.lua_pop(luaState, 11);

        // The color is always the static black.
        tVector3.Set(posX, posY, posZ);
        tVector3_2.Set(velX, velY, velZ);
        emitter.Emit(tVector3, tVector3_2, size, energy, color, rotation, angularVelocity);

        return 0;
    }

    /// <summary>
    /// Takes a ParticleEmitter and an x offset, and moves every live particle along x by that
    /// offset while y and z stay the same. For example, particles at x 1 and 4 with offset -2 end
    /// at -1 and 2.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int TranslateParticle(IntPtr luaState)
    {
        ParticleEmitter emitter = (ParticleEmitter)LuaState.tonetobject(luaState, 1);
        float offsetX = (float)LuaDLL.lua_tonumber(luaState, 2);
        LuaDLL.lua_pop(luaState, 2);

        int count = emitter.particleCount;
        // The particles array is a copy, so it is read once, each particle is moved in it, and it
        // is given back to the emitter.
        Particle[] particles = emitter.particles;
        for (int i = 0; i < count; ++i)
        {
            tVector3 = particles[i].position;
            tVector3.x += offsetX;
            particles[i].position = tVector3;
        }
        emitter.particles = particles;

        return 0;
    }

    /// <summary>
    /// Takes a ParticleEmitter and removes all of its live particles at once, returning nothing.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ClearParticle(IntPtr luaState)
    {
        ParticleEmitter emitter = (ParticleEmitter)LuaState.tonetobject(luaState, 1);
        LuaDLL.lua_pop(luaState, 1);

        emitter.ClearParticles();

        return 0;
    }

    /// <summary>
    /// Takes a GameObject and turns off emission. Unlike CsClearParticle, it does not remove
    /// particles that were already emitted.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int StopEmit(IntPtr luaState)
    {
        GameObject g1 = (GameObject)LuaState.tonetobject(luaState, 1);
        // GetComponentsInChildren includes the object itself and, by default, only active
        // children. Emitters on inactive children therefore keep their emit flag.
        Component[] comp = g1.GetComponentsInChildren(typeof(ParticleEmitter));
        for (int i = 0; i < comp.Length; ++i)
        {
            (comp[i] as ParticleEmitter).emit = false;
        }

        // The ParticleSystem is looked up on the object itself only, not on its children. The
        // Equals(null) test also treats a destroyed component as missing.
        Component pps = g1.GetComponent(typeof(ParticleSystem));
        if (pps != null && !pps.Equals(null))
        {
            (pps as ParticleSystem).enableEmission = false;
        }
        // Popping after use works the same as popping first, because the argument was already read
        // by its index.
        LuaDLL.lua_pop(luaState, 1);

        return 0;
    }



    /// <summary>
    /// Takes any UnityEngine.Object. Object.Destroy takes effect after the current update, so until
    /// then the object is still reachable and CsIsNull reports it as not null.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Destroy(IntPtr luaState)
    {
        UnityEngine.Object target = (UnityEngine.Object)LuaState.tonetobject(luaState, 1);
        LuaDLL.lua_pop(luaState, 1);
        GameObject.Destroy(target);

        return 0;
    }

    /// <summary>
    /// Takes no arguments and pushes a new GUIStyle with default settings.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int CreateGUIStyle(IntPtr luaState)
    {
        LuaState.pushnetobject(luaState, new GUIStyle());
        return 1;
    }

    /// <summary>
    /// Takes an asset loaded through Resources and frees it with Resources.UnloadAsset. That call
    /// works on assets, not on GameObjects or components.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int UnloadAsset(IntPtr luaState)
    {
        UnityEngine.Object asset = (UnityEngine.Object)LuaState.tonetobject(luaState, 1);
        LuaDLL.lua_pop(luaState, 1);
        Resources.UnloadAsset(asset);

        return 0;
    }


    /// <summary>
    /// Takes a GameObject and a flag. lua_toboolean treats only nil and false as false, so passing
    /// 0 or an empty string activates the object.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetActive(IntPtr luaState)
    {
        GameObject go = (GameObject)LuaState.tonetobject(luaState, 1);
        bool b = LuaDLL.lua_toboolean(luaState, 2);
        LuaDLL.lua_pop(luaState, 2);

        go.SetActive(b);

        return 0;
    }

    //gameobject
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetName(IntPtr luaState)
    {
        // Takes a GameObject and a new name. A number argument is turned into its string form by
        // lua_tostring.
        GameObject go = (GameObject)LuaState.tonetobject(luaState, 1);
        string s1 = LuaDLL.lua_tostring(luaState, 2);
        LuaDLL.lua_pop(luaState, 2);

        go.name = s1;

        return 0;
    }
    /// <summary>
    /// Pushes the GameObject's name as a Lua string.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetName(IntPtr luaState)
    {
        GameObject go = (GameObject)LuaState.tonetobject(luaState, 1);
        LuaDLL.lua_pop(luaState, 1);

        LuaDLL.lua_pushstring(luaState, go.name);

        return 1;
    }
    /// <summary>
    /// Takes a Material and a Texture2D. Because of the cast, passing any other texture type throws
    /// InvalidCastException.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetMainTexture(IntPtr luaState)
    {
        Material mat = (Material)LuaState.tonetobject(luaState, 1);
        Texture2D texture = (Texture2D)LuaState.tonetobject(luaState, 2);
        LuaDLL.lua_pop(luaState, 2);

        mat.mainTexture = texture;

        return 0;
    }

    //transform
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int FindChild(IntPtr luaState)
    {
        // Takes a Transform and a child name. When no child matches, it returns no value, which
        // Lua reads as nil.
        Transform trans = (Transform)LuaState.tonetobject(luaState, 1);
        string childName = LuaDLL.lua_tostring(luaState, 2);
        LuaDLL.lua_pop(luaState, 2);


        trans = trans.FindChild(childName);
        // The Equals(null) test also catches a Transform that Unity destroyed while its C#
        // reference remains.
        if (trans == null || trans.Equals(null))
        {
            return 0;
        }
        LuaState.pushnetobject(luaState, trans);

        return 1;
    }

    /// <summary>
    /// Takes a GameObject and a Type, such as one from CsFindType. Returns the first matching
    /// component, or nothing, which Lua reads as nil.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetComponent(IntPtr luaState)
    {
        GameObject go = (GameObject)LuaState.tonetobject(luaState, 1);
        Type type = (Type)LuaState.tonetobject(luaState, 2);
        LuaDLL.lua_pop(luaState, 2);


        Component component = go.GetComponent(type);
        if (component == null || component.Equals(null))
        {
            return 0;
        }
        LuaState.pushnetobject(luaState, component);




        return 1;
    }


    /// <summary>
    /// Takes a child Transform and its new parent. Assigning Transform.parent keeps the child's
    /// world position, rotation and scale, and changes its local values to match.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetParent(IntPtr luaState)
    {
        Transform tran = (Transform)LuaState.tonetobject(luaState, 1);
        Transform p1 = (Transform)LuaState.tonetobject(luaState, 2);

        tran.parent = p1;

        LuaDLL.lua_pop(luaState, 2);

        return 0;
    }

    /// <summary>
    /// Works like GetComponent, but also searches children. By default, GetComponentInChildren
    /// skips inactive objects.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetComponentInChildren(IntPtr luaState)
    {
        GameObject go = (GameObject)LuaState.tonetobject(luaState, 1);
        Type type = (Type)LuaState.tonetobject(luaState, 2);
        LuaDLL.lua_pop(luaState, 2);

        Component component = go.GetComponentInChildren(type);
        if (component == null || component.Equals(null))
        {
            return 0;
        }
        LuaState.pushnetobject(luaState, component);


        return 1;
    }


    /// <summary>
    /// Takes a GameObject and a Type, and returns a Lua table holding the matching components at
    /// keys 1 to n, in the order Unity returns them. No match gives an empty table, never nil.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetComponentsInChildren(IntPtr luaState)
    {
        GameObject go = (GameObject)LuaState.tonetobject(luaState, 1);
        Type type = (Type)LuaState.tonetobject(luaState, 2);
        LuaDLL.lua_pop(luaState, 2);

        Component[] coms = go.GetComponentsInChildren(type);
        // The table is pushed after the arguments are popped. At each loop step it therefore sits
        // just below the key and value, at index -3.
        LuaDLL.lua_newtable(luaState);
        for (int i = 0; i < coms.Length; i++)
        {
            Component comp = coms[i];
            // Adding 1 makes the keys 1-based, as ipairs and # expect: two components land at keys
            // 1 and 2.
            LuaDLL.lua_pushnumber(luaState, i + 1);
            LuaState.pushnetobject(luaState, comp);
            // lua_settable pops the key and value, which brings the table back to the top for the
            // next pair and for the return.
            LuaDLL.lua_settable(luaState, -3);
        }

        return 1;
    }

    //render
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetMaterial(IntPtr luaState)
    {
        // Takes a Renderer and a Material, and replaces the renderer's material with the one
        // given.
        Renderer renderer = (Renderer)LuaState.tonetobject(luaState, 1);
        Material mat = (Material)LuaState.tonetobject(luaState, 2);
        LuaDLL.lua_pop(luaState, 2);

        renderer.material = mat;

        return 0;
    }

    /// <summary>
    /// Takes a Transform and x, y, z, and sets the world-space position. CsSetScale, by contrast,
    /// sets local scale.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetPosition(IntPtr luaState)
    {
        Transform trans = (Transform)LuaState.tonetobject(luaState, 1);
        float x = (float)LuaDLL.lua_tonumber(luaState, 2);
        float y = (float)LuaDLL.lua_tonumber(luaState, 3);
        float z = (float)LuaDLL.lua_tonumber(luaState, 4);
        LuaDLL.lua_pop(luaState, 4);

        tVector3.Set(x, y, z);
        trans.position = tVector3;

        return 0;
    }

    /// <summary>
    /// Takes a Transform and x, y, z scale factors, which are relative to the parent.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetScale(IntPtr luaState)
    {
        Transform trans = (Transform)LuaState.tonetobject(luaState, 1);
        float x = (float)LuaDLL.lua_tonumber(luaState, 2);
        float y = (float)LuaDLL.lua_tonumber(luaState, 3);
        float z = (float)LuaDLL.lua_tonumber(luaState, 4);
        LuaDLL.lua_pop(luaState, 4);

        tVector3.Set(x, y, z);
        trans.localScale = tVector3;

        return 0;
    }
    /// <summary>
    /// Takes a Transform and Euler angles in degrees. The rotation is applied relative to the
    /// current one, in the Transform's own space, so repeated calls accumulate.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Rotate(IntPtr luaState)
    {
        Transform trans = (Transform)LuaState.tonetobject(luaState, 1);
        float x = (float)LuaDLL.lua_tonumber(luaState, 2);
        float y = (float)LuaDLL.lua_tonumber(luaState, 3);
        float z = (float)LuaDLL.lua_tonumber(luaState, 4);
        LuaDLL.lua_pop(luaState, 4);

        trans.Rotate(x, y, z);

        return 0;
    }
    /// <summary>
    /// Takes a Camera and world x, y, z. Returns two numbers, the screen x and y in pixels; the
    /// depth that WorldToScreenPoint gives in z is not returned.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int WorldToScreenPoint(IntPtr luaState)
    {
        Camera cam = (Camera)LuaState.tonetobject(luaState, 1);
        float x = (float)LuaDLL.lua_tonumber(luaState, 2);
        float y = (float)LuaDLL.lua_tonumber(luaState, 3);
        float z = (float)LuaDLL.lua_tonumber(luaState, 4);
        LuaDLL.lua_pop(luaState, 4);

        tVector3.Set(x, y, z);
        tVector3 = cam.WorldToScreenPoint(tVector3);
        LuaDLL.lua_pushnumber(luaState, tVector3.x);
        LuaDLL.lua_pushnumber(luaState, tVector3.y);

        return 2;
    }

    /// <summary>
    /// Takes a Camera and a screen x, y in pixels. z is set to 0 because ScreenPointToRay uses only
    /// x and y. The resulting Ray struct is pushed as a .NET object.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int ScreenPointToRay(IntPtr luaState)
    {
        Camera cam = (Camera)LuaState.tonetobject(luaState, 1);
        float x = (float)LuaDLL.lua_tonumber(luaState, 2);
        float y = (float)LuaDLL.lua_tonumber(luaState, 3);
        LuaDLL.lua_pop(luaState, 3);

        tVector3.Set(x, y, 0);
        Ray ray = cam.ScreenPointToRay(tVector3);
        LuaState.pushnetobject(luaState, ray);

        return 1;

    }

    /// <summary>
    /// Builds an object[] from arguments given in pairs: a type name, then its value. The names
    /// byte, short, int, double, float, bool and string convert the value to that C# type; any
    /// other name takes the value as a .NET object. For example, ("int", 5, "string", "a") gives
    /// top 4, len 2 and the array {5 as int, "a"}, which suits CsInitClass's constructor matching.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int InitObjectArr(IntPtr luaState)
    {

        var luatop = LuaDLL.lua_gettop(luaState);
        // An unpaired trailing argument is skipped: five arguments give len 2.
        int len = luatop / 2;
        object[] objs = new object[len];
        for (int i = 0; i < len; ++i)
        {
            // Names are compared case-sensitively, so "Int" falls through to the default branch.
            string type = LuaDLL.lua_tostring(luaState, i * 2 + 1);

            if (type == "byte")
            {
                // The numeric casts truncate toward zero, so 2.7 becomes 2.
                objs[i] = (byte)LuaDLL.lua_tonumber(luaState, i * 2 + 2);
            }
            else if (type == "short")
            {
                objs[i] = (short)LuaDLL.lua_tonumber(luaState, i * 2 + 2);
            }
            else if (type == "int")
            {
                objs[i] = (int)LuaDLL.lua_tonumber(luaState, i * 2 + 2);
            }
            else if (type == "double")
            {
                objs[i] = LuaDLL.lua_tonumber(luaState, i * 2 + 2);
            }
            else if (type == "float")
            {
                objs[i] = (float)LuaDLL.lua_tonumber(luaState, i * 2 + 2);
            }
            else if (type == "bool")
            {
                objs[i] = LuaDLL.lua_toboolean(luaState, i * 2 + 2);
            }
            else if (type == "string")
            {
                objs[i] = LuaDLL.lua_tostring(luaState, i * 2 + 2);
            }
            else
            {
                objs[i] = LuaState.tonetobject(luaState, i * 2 + 2);
            }
        }
        // settop(0) clears every argument, including an unpaired one, so the array is the only
        // result.
        LuaDLL.lua_settop(luaState, 0);

        LuaState.pushnetobject(luaState, objs);

        return 1;
    }
    /// <summary>
    /// Takes a Type and an object[], such as one from CsInitObjectArr, and calls the constructor
    /// whose parameters match the array. The new object is pushed. No match, or a throwing
    /// constructor, throws out of InvokeMember; nothing here catches it.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int InitClass2(IntPtr luaState)
    {
        Type type = (Type)LuaState.tonetobject(luaState, 1);
        object[] objs = (object[])LuaState.tonetobject(luaState, 2);

        object tObject = type.InvokeMember(null, BindingFlags.CreateInstance, null, null, objs);

        LuaDLL.lua_pop(luaState, 2);


        LuaState.pushnetobject(luaState, tObject);

        return 1;
    }

    /// <summary>
    /// The stack height becomes the result count, so Lua receives back all the arguments it passed,
    /// unchanged. For example, CsCheckStack(1, "a") returns 1, "a", and a call with no arguments
    /// returns nothing.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int CheckStack(IntPtr luaState)
    {
        var luatop = LuaDLL.lua_gettop(luaState);

        return luatop;

    }
    /// <summary>
    /// Leaves the stack alone and returns no values, so a call from Lua yields nil.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int PushStack(IntPtr luaState)
    {
        return 0;
    }

    /// <summary>
    /// Takes a Color object and r, g, b, a. Color is a struct, so the unboxed copy is changed and
    /// pushed as a new object. The Color passed in stays as it was, and Lua must use the returned
    /// value.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetColor(IntPtr luaState)
    {
        Color tColor = (Color)LuaState.tonetobject(luaState, 1);
        float r = (float)LuaDLL.lua_tonumber(luaState, 2);
        float g = (float)LuaDLL.lua_tonumber(luaState, 3);
        float b = (float)LuaDLL.lua_tonumber(luaState, 4);
        float a = (float)LuaDLL.lua_tonumber(luaState, 5);
        LuaDLL.lua_pop(luaState, 5);

        tColor.r = r;
        tColor.g = g;
        tColor.b = b;
        tColor.a = a;

        LuaState.pushnetobject(luaState, tColor);

        return 1;
    }
    /// <summary>
    /// Takes r, g, b, a as numbers and pushes a new Color. Unity colors use 0 to 1 per channel, and
    /// nothing here clamps the values.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int CreateColor(IntPtr luaState)
    {
        float r = (float)LuaDLL.lua_tonumber(luaState, 1);
        float g = (float)LuaDLL.lua_tonumber(luaState, 2);
        float b = (float)LuaDLL.lua_tonumber(luaState, 3);
        float a = (float)LuaDLL.lua_tonumber(luaState, 4);
        LuaDLL.lua_pop(luaState, 4);

        Color tColor = new Color(r, g, b, a);

        LuaState.pushnetobject(luaState, tColor);

        return 1;
    }

    /// <summary>
    /// Takes a UILabel and a string, assigns the label's text, and returns nothing.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Set3DText(IntPtr luaState)
    {
        UILabel label = (UILabel)LuaState.tonetobject(luaState, 1);
        string tStr = LuaDLL.lua_tostring(luaState, 2);
        LuaDLL.lua_pop(luaState, 2);

        label.text = tStr;

        return 0;
    }

    /// <summary>
    /// Takes a UILabel and a depth. The number is truncated to an int before it is assigned.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Set3DTextDepth(IntPtr luaState)
    {
        UILabel label = (UILabel)LuaState.tonetobject(luaState, 1);
        int depth = (int)LuaDLL.lua_tonumber(luaState, 2);

        LuaDLL.lua_pop(luaState, 2);

        label.depth = depth;

        return 0;
    }
    /// <summary>
    /// Pushes true when the argument is null or compares equal to null. The Equals test covers
    /// destroyed UnityEngine objects, which Unity reports as equal to null even though the C#
    /// reference remains.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int IsNull(IntPtr luaState)
    {
        object tObject = LuaState.tonetobject(luaState, 1);
        LuaDLL.lua_pop(luaState, 1);
        if (tObject == null || tObject.Equals(null))
        {
            LuaDLL.lua_pushboolean(luaState, true);
        }
        else
        {
            LuaDLL.lua_pushboolean(luaState, false);
        }

        return 1;
    }
    /// <summary>
    /// Takes an HpBar and a number, passes the number to HpBar.SetHpBar, and returns nothing.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetHpBar(IntPtr luaState)
    {
        HpBar tHpBar = (HpBar)LuaState.tonetobject(luaState, 1);
        float hp = (float)LuaDLL.lua_tonumber(luaState, 2);
        LuaDLL.lua_pop(luaState, 2);

        tHpBar.SetHpBar(hp);//传入hp


        return 0;
    }

    /// <summary>
    /// Instance counterpart of CsStringLength, reachable from Lua through cs_Base. A null msg
    /// throws NullReferenceException.
    /// </summary>
    public int StringLength(string msg)
    {
        return msg.Length;
    }

    /// <summary>
    /// Pushes the Length of the C# string made from the argument. That counts UTF-16 code units,
    /// not Lua bytes.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int LuaStringLength(IntPtr luaState)
    {
        string str = LuaDLL.lua_tostring(luaState, 1);
        LuaDLL.lua_pop(luaState, 1);
        LuaDLL.lua_pushnumber(luaState, str.Length);
        return 1;
    }

    /// <summary>
    /// Takes a string, a start and a length, and uses C# Substring. Start is therefore 0-based and
    /// the third value is a length, not an end index as in Lua's string.sub: ("hello", 1, 3) gives
    /// "ell". A range reaching past the end throws ArgumentOutOfRangeException.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int LuaStringSub(IntPtr luaState)
    {
        string str = LuaDLL.lua_tostring(luaState, 1);
        int start = (int)LuaDLL.lua_tonumber(luaState, 2);
        int length = (int)LuaDLL.lua_tonumber(luaState, 3);
        LuaDLL.lua_pop(luaState, 3);
        LuaDLL.lua_pushstring(luaState, str.Substring(start, length));
        return 1;
    }

    /// <summary>
    /// Creates an instance of className from args after conversion, for use from Lua via cs_Base.
    /// Any failure, including a type that is not found, is reported through the Lua function
    /// ErrorLog and returns null.
    /// </summary>
    public object InitClass(string className, object[] args = null, object[] convertFuncs = null, object[] paramMods = null, string AssemblyName = null)
    {
        try
        {
            // Conversion runs first and replaces the entries of args in place. The constructor
            // sees the converted values, and the caller's array is changed too.
            this.ConvertArgs(args, convertFuncs);
            // FindType returns null for an unknown name. The InvokeMember call then throws
            // NullReferenceException, which lands in the catch.
            Type luaType = FindType(className, AssemblyName);
            object tObject = luaType.InvokeMember(null, BindingFlags.CreateInstance, null, null, args);
            // A UnityEngine.Object that is non-null yet equal to null, as a destroyed one is, is
            // returned as plain null so Lua gets nil.
            if (tObject != null && tObject.Equals(null))
            {
                return null;
            }
            return tObject;
        }
        catch (Exception e)
        {
            LuaFunction func = LuaManager.GetFunction("ErrorLog");
            LuaManager.CallFunction(func, "InitClass Error:" + className + "\n" + e.ToString());
            return null;
        }
    }

    /// <summary>
    /// Calls the public static method funcName on className with args converted in place. Returns
    /// its result, or null after reporting any failure to ErrorLog. paramMods, turned into
    /// modifiers by GetParameterModifier, marks parameters as by-ref; InvokeMember writes out and
    /// ref results back into args, where the caller can read them after the call.
    /// </summary>
    public object RunStaticFunc(string className, string funcName, object[] args, object[] convertFuncs = null, object[] paramMods = null, string AssemblyName = null)
    {
        //同步调用，生成返回结果
        Type type = FindType(className, AssemblyName);
        // FindType runs outside the try, but an unknown type only fails at InvokeMember inside it,
        // so the catch still reports it.
        try
        {
            this.ConvertArgs(args, convertFuncs);

            object tObject = type.InvokeMember(funcName, BindingFlags.InvokeMethod | BindingFlags.Static | BindingFlags.Public, null, null, args, GetParameterModifier(paramMods), null, null);
            if (tObject != null && tObject.Equals(null))
            {
                return null;
            }
            return tObject;
        }
        catch (Exception e)
        {
            LuaFunction func = LuaManager.GetFunction("ErrorLog");
            LuaManager.CallFunction(func, "RunStaticFunc Error:" + className + " " + funcName + "\n" + e.ToString());
            return null;
        }
    }

    /// <summary>
    /// Instance counterpart of RunStaticFunc: looks funcName up on className's type and calls it on
    /// target. It follows the same conversion, by-ref and destroyed-object rules. If target is not
    /// an instance of that type, InvokeMember throws and the catch reports it.
    /// </summary>
    public object RunFunc(string className, string funcName, object target, object[] args = null, object[] convertFuncs = null, object[] paramMods = null, string AssemblyName = null)
    {
        Type type = FindType(className, AssemblyName);
        try
        {
            this.ConvertArgs(args, convertFuncs);

            object tObject = type.InvokeMember(funcName, BindingFlags.InvokeMethod, null, target, args, GetParameterModifier(paramMods), null, null);
            if (tObject != null && tObject.Equals(null))
            {
                return null;
            }
            return tObject;
        }
        catch (Exception e)
        {
            LuaFunction func = LuaManager.GetFunction("ErrorLog");
            LuaManager.CallFunction(func, "RunStaticFunc Error:" + className + " " + funcName + "\n" + e.ToString());
            return null;
        }
    }

    /// <summary>
    /// Sets a field or property named fieldName on type, after running value through ConvertArgs as
    /// a one-element array. Null is passed as the target, so only static members can be set; for an
    /// instance member the reflection call throws and the catch reports it.
    /// </summary>
    public void SetFieldOrProperty(Type type, string fieldName, object value, object[] convertFuncs = null)
    {
        try
        {
            object[] args = new object[] { value };
            this.ConvertArgs(args, convertFuncs);

            // GetField and GetProperty given only a name find public members only. The field is
            // tried first, so a field wins over a property with the same name.
            FieldInfo field = type.GetField(fieldName);
            if (field != null && !field.Equals(null))
            {
                field.SetValue(null, args[0]);
                return;
            }
            PropertyInfo property = type.GetProperty(fieldName);
            if (property != null && !property.Equals(null))
            {
                property.SetValue(null, args[0], null);
                return;
            }
            // Reached when neither a field nor a property with that name exists. The failure goes
            // to ErrorLog and nothing is thrown.
            LuaFunction func = LuaManager.GetFunction("ErrorLog");
            LuaManager.CallFunction(func, "SetFieldOrProperty Error: field or property does not exist\n" + type.ToString() + " " + fieldName);
        }
        catch (Exception e)
        {
            LuaFunction func = LuaManager.GetFunction("ErrorLog");
            LuaManager.CallFunction(func, "SetFieldOrProperty Error: field or property does not exist\n" + type.ToString() + " " + fieldName + "\n" + e.ToString());
        }
    }

    /// <summary>
    /// Replaces each args[i] with the result of a static call on convertFuncs[2i] (class) and
    /// convertFuncs[2i+1] (method), given the old value. For example, args {"3", x} with
    /// convertFuncs {"C", "F"} makes args[0] C.F("3") and leaves x. If either array is null,
    /// nothing happens.
    /// </summary>
    public void ConvertArgs(object[] args = null, object[] convertFuncs = null)
    {
        if (args != null && convertFuncs != null)
        {
            for (int i = 0; i < args.Length; i++)
            {
                // Skips any argument whose pair would start past the end of convertFuncs, so a
                // short list converts only the leading arguments.
                if (convertFuncs.Length <= i * 2)
                {
                    continue;
                }

                object[] tParams = new object[] { args[i] };
                // RunStaticFunc returns null on failure, so a failed conversion leaves null in
                // that slot instead of the original value.
                args[i] = this.RunStaticFunc(convertFuncs[i * 2].ToString(), convertFuncs[i * 2 + 1].ToString(), tParams);
            }
        }
    }

    /// <summary>
    /// Builds the modifier array that InvokeMember uses to match by-ref parameters. Null input
    /// gives null, which marks nothing by-ref. Otherwise, one ParameterModifier sized to the list
    /// marks position i when entry i equals true. For example, {false, true} marks only the second
    /// parameter.
    /// </summary>
    public static ParameterModifier[] GetParameterModifier(object[] inOutParam)
    {
        ParameterModifier[] tResult = null;
        if (inOutParam != null)
        {
            tResult = new ParameterModifier[1];
            tResult[0] = new ParameterModifier(inOutParam.Length);
            for (int i = 0; i < inOutParam.Length; i++)
            {
                if (inOutParam[i].Equals(true))
                {
                    tResult[0][i] = true;
                }
            }
        }
        return tResult;
    }

    /// <summary>
    /// Without an assembly name, it tries Type.GetType first, which for a plain name searches the
    /// calling assembly and mscorlib, then tries UnityEngine.Types.GetType in the UnityEngine
    /// assembly. With an assembly name, only that assembly is searched. Returns null when nothing
    /// matches.
    /// </summary>
    public Type FindType(string className, string AssemblyName = null)
    {
        Type tType;
        if (AssemblyName == null)
        {
            tType = Type.GetType(className);
            tType = tType != null ? tType : UnityEngine.Types.GetType(className, "UnityEngine");
        }
        else
        {

            tType = UnityEngine.Types.GetType(className, AssemblyName);
        }

        return tType;
    }
    /// <summary>
    /// Builds an object[] of length count from up to 18 optional values, for Lua code that needs a
    /// .NET array. For example, count 3 gives {obj1, obj2, obj3} and ignores the later values.
    /// Slots beyond 18 stay null, count 0 gives an empty array, and a negative count throws
    /// OverflowException.
    /// </summary>
    public object[] NewObjectArr(
        int count
        , object obj1 = null, object obj2 = null, object obj3 = null, object obj4 = null, object obj5 = null, object obj6 = null
        , object obj7 = null, object obj8 = null, object obj9 = null, object obj10 = null, object obj11 = null, object obj12 = null
        , object obj13 = null, object obj14 = null, object obj15 = null, object obj16 = null, object obj17 = null, object obj18 = null
        )
    {
        object[] result = new object[count];

        // Each check guards one index, so no write goes past the end of the array; the order of
        // the checks does not matter.
        if (count >= 18) result[17] = obj18;
        if (count >= 17) result[16] = obj17;
        if (count >= 16) result[15] = obj16;
        if (count >= 15) result[14] = obj15;
        if (count >= 14) result[13] = obj14;
        if (count >= 13) result[12] = obj13;
        if (count >= 12) result[11] = obj12;
        if (count >= 11) result[10] = obj11;
        if (count >= 10) result[9] = obj10;
        if (count >= 9) result[8] = obj9;
        if (count >= 8) result[7] = obj8;
        if (count >= 7) result[6] = obj7;
        if (count >= 6) result[5] = obj6;
        if (count >= 5) result[4] = obj5;
        if (count >= 4) result[3] = obj4;
        if (count >= 3) result[2] = obj3;
        if (count >= 2) result[1] = obj2;
        if (count >= 1) result[0] = obj1;

        return result;
    }

}
