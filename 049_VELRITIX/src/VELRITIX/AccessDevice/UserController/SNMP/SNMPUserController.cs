/*
 * Manages user accounts on an access device over SNMP: it lists, adds, edits, removes and clears
 * users, and reads account codes. Most user-table operations follow the same order.
 * IsUsersAlreadyUsing throws if the table already reports unlocked, UnlockSecurity is called and
 * IsSecurityUnlocked must then report true, the work runs through an operator, and LockSecurity is
 * called at the end, usually from a finally block. Every operator (security, list, edit, remove,
 * account codes) receives the OID map from ModelHandler and an SNMP target that InitOperator
 * builds from the same parameter Hashtable. Slot numbering and the choice of default-admin slot
 * differ by model type: DeviceClassCode, "WC2", "WC3" and the rest.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.UserController.Exceptions;
using VELRITIX.AccessDevice.UserController.SNMP.Operators;
using VELRITIX.AccessDevice.UserController.ValueObjects;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Users;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections;
using System.Collections.Generic;
using UserControllerInternal;


namespace VELRITIX.AccessDevice.UserController.SNMP
{
    /// <summary>
    /// Built only through Create, which wraps the private constructor. The constructor does a full
    /// unlock, query and lock round trip, so a non-simple instance that constructs without throwing
    /// has already passed one unlock check and has tried to read the device's maximum user count.
    /// </summary>
    public class SNMPUserController : UserController
    {
        /// <summary>
        /// Resolved through the IoC container on the first use of Value and shared by all
        /// instances, including the static InitOperator.
        /// </summary>
        private static Lazy<ILogger<SNMPUserController>> log { get; } = IoC.Instance().GetLazy<ILogger<SNMPUserController>>();

        /// <summary>
        /// The single security operator behind every lock, unlock and unlock check on both the user
        /// table and the accounting table; it is created only for non-simple users.
        /// </summary>
        private UserSecurityOp securityOp;
        /// <summary>
        /// OID map from ModelHandler, handed to every operator this class constructs.
        /// </summary>
        private Dictionary<string, string> mibDictionary;
        /// <summary>
        /// Created once in the constructor and reused by later calls, so its indexing state
        /// (CurrentInnerIndex and recalculated indexes) carries across operations; AddUser,
        /// EditUser and RemoveUser call ReinitializeUserIndex when they finish.
        /// </summary>
        private UserListOp userListOperator;

        /// <summary>
        /// SNMP adaptor parameters as a Hashtable, passed to InitOperator each time an operator
        /// needs a target.
        /// </summary>
        private Hashtable _snmpParams;

        /// <summary>
        /// Any exception from the constructor reaches the caller unchanged, such as
        /// UserAuthenticationException after a failed unlock or UserControllerException when the
        /// table is already unlocked.
        /// </summary>
        internal static SNMPUserController Create(UserValue currentUser, AdaptorParams adaptorParams, string deviceID, bool isSimpleUser, string protocolVersion)
        {
            return new SNMPUserController(currentUser, adaptorParams, deviceID, isSimpleUser, protocolVersion);
        }

        private SNMPUserController(UserValue currentUser, AdaptorParams adaptorParams, string deviceID, bool isSimpleUser, string protocolVersion)
            : base(currentUser, adaptorParams, deviceID, isSimpleUser, protocolVersion)
        {
            log.Value.LogDebug("SNMPUserController.SNMPUserController(): Started");
            // For a simple user the constructor stops after the base call and leaves the SNMP
            // parameters, OID map and all operators unset.
            if (isSimpleUser)
            {
                return;
            }
            _snmpParams = adaptorParams.AdaptorSnmpParams.ToHashtable();

            log.Value.LogInformation("SNMPUserController.SNMPUserController(): Loaded snmp parameters: {0}", _snmpParams);

            var modelHandler = ModelHandler.GetInstance();
            log.Value.LogInformation("SNMPUserController.SNMPUserController(): Model handler loaded");

            mibDictionary = modelHandler.GetOidMap();
            log.Value.LogInformation("SNMPUserController.SNMPUserController(): Mib dictionary loaded");

            // The security operator is built first because every later step, starting with
            // IsUsersAlreadyUsing, queries or changes the lock state through it.
            securityOp = new UserSecurityOp(currentUser, mibDictionary);
            log.Value.LogInformation("SNMPUserController.SNMPUserController(): Security operator created");
            InitOperator(securityOp, _snmpParams);
            log.Value.LogInformation("SNMPUserController.SNMPUserController(): Security operator initialized");

            // Throws UserControllerException with UNAUTHORIZED_DEVICE_ACCESS_ANOTHER_OBEX if the
            // table already reports unlocked. It must run before UnlockSecurity, because after
            // that call the check would see this instance's own unlock.
            IsUsersAlreadyUsing();
            UnlockSecurity();

            log.Value.LogInformation("SNMPUserController.SNMPUserController(): Try to unlock user's table");
            // The unlock is checked, not assumed; a false result counts as an authentication
            // failure and construction throws.
            if (IsSecurityUnlocked())
            {
                log.Value.LogDebug("SNMPUserController.SNMPUserController(): Try to create cache of users...");
                // The list operator works on userModel from the base. It needs a target and a call
                // to InitIndexing before any count or index query is made.
                userListOperator = new UserListOp(userModel, mibDictionary);
                InitOperator(userListOperator, _snmpParams);
                userListOperator.InitIndexing();
                log.Value.LogInformation("SNMPUserController.SNMPUserController(): Indexing prepared");

                log.Value.LogDebug("SNMPUserController.SNMPUserController(): Try to get max user count");
                try
                {
                    // A value below 0 leaves userModel.MaxUsers unchanged, and any exception from
                    // this query is swallowed so construction continues; AddUser later compares
                    // user counts against this MaxUsers.
                    int maxUserCount = userListOperator.GetMaximunAllowedUsers();
                    if (maxUserCount > -1)
                    {
                        userModel.MaxUsers = maxUserCount;
                    }
                }
                catch
                {
                }


                log.Value.LogInformation("SNMPUserController.SNMPUserController(): Unlocked successfully. Lock user's table.");
                // The table is locked again after the setup queries; each public method does its
                // own unlock.
                LockSecurity();
            }
            else
            {
                log.Value.LogWarning("SNMPUserController.SNMPUserController(): Cannot unlock user's table. Authentication failed");
                // Reached when the unlock did not take effect; LockSecurity is not called on this
                // path.
                throw new UserAuthenticationException(OperationStatusInfo.UNAUTHORIZED_DEVICE_ACCESS);
            }
            log.Value.LogDebug("SNMPUserController.SNMPUserController(): Finished");
        }

        /// <summary>
        /// Reads slots 1 through GetUsersCount one at a time, skips null entries and entries with
        /// an empty login, and flags default-admin entries by model type. IsUsersAlreadyUsing runs
        /// before the try, so if it throws the finally's LockSecurity is not reached. When the
        /// unlock check fails, an empty list is returned rather than an error.
        /// </summary>
        public override UserListValue GetUserList()
        {
            log.Value.LogDebug("SNMPUserController.GetUserList(): Started");
            UserListValue retVal = new UserListValue();
            IsUsersAlreadyUsing();
            try
            {
                UnlockSecurity();
                if (IsSecurityUnlocked())
                {
                    int userCount = userListOperator.GetUsersCount();
                    for (int i = 1; i <= userCount; i++)
                    {
                        UserValueFull userValue = userListOperator.GetUserValue(i);
                        if (userValue == null)
                        {
                            continue;
                        }

                        // The default-admin slot depends on the model: slot 20 for the
                        // DeviceClassCode type, and the last slot for "WC2" (slot 7 when
                        // GetUsersCount returns 7; the count is queried again on each pass). Other
                        // models use slot 1 unless IsDeleteDefaultAdmin is set.
                        if (userModel.ModelType.Equals(DeviceClassCode))
                        {
                            if (i == 20)
                            {
                                userValue.IsDefaultAdmin = true;
                            }

                        }
                        else if (userModel.ModelType.Equals("WC2"))
                        {
                            if (i == userListOperator.GetUsersCount())
                            {
                                userValue.IsDefaultAdmin = true;
                            }

                        }
                        else
                        {
                            if (i == 1 && !this.userModel.IsDeleteDefaultAdmin)
                            {
                                userValue.IsDefaultAdmin = true;
                            }

                        }

                        // The logged-in user is flagged too, whatever its slot, using the ordinal,
                        // case-sensitive comparison of string.Equals.
                        if (string.Equals(userValue.UserLogin, this.currentLoginUser.UserLogin))
                        {
                            userValue.IsDefaultAdmin = true;
                        }

                        // Slots whose login is null or empty count as unused and are left out of
                        // the list.
                        if (!string.IsNullOrEmpty(userValue.UserLogin))
                        {
                            retVal.AddUser(userValue);
                        }
                    }
                }
            }
            finally
            {
                LockSecurity();
            }
            return retVal;
        }

        /// <summary>
        /// Adds one user in stages. It checks capacity, does the raw add, confirms the count grew,
        /// resolves the new user's slot index, then writes the remaining properties with an edit
        /// operator, and removes the user again if that edit fails. Only UserOperatorException is
        /// turned into a status. Other exceptions, including the UserControllerException from
        /// IsUsersAlreadyUsing or InitOperator, reach the caller.
        /// </summary>
        private OperationStatusInfo AddUser(UserValue user)
        {
            log.Value.LogDebug("SNMPUserController.AddUser(): Started");
            log.Value.LogInformation("SNMPUserController.AddUser(): UserValue to add: {0}", user);

            // Start time for the Point log lines below; each logs the elapsed Second and
            // Millisecond.
            DateTime before = DateTime.Now;

            //Point #0            
            IsUsersAlreadyUsing();
            try
            {
                UnlockSecurity();
                if (IsSecurityUnlocked())
                {
                    DateTime after;
                    try
                    {
                        //Point #1
                        log.Value.LogDebug("SNMPUserController.AddUser(): Check is maximum users exceeded...");
                        int userCount;
                        // The DeviceClassCode type counts with GetRealUserCountWC1 and other
                        // models with GetUsersCount; the same choice is made again after the add
                        // so the two counts can be compared.
                        if (userModel.ModelType.Equals(DeviceClassCode))
                        {
                            userCount = userListOperator.GetRealUserCountWC1();
                        }
                        else
                        {
                            userCount = userListOperator.GetUsersCount();
                        }
                        // Capacity counts as reached only when the count equals MaxUsers exactly.
                        // With MaxUsers 10 and 10 users present, the add is refused with
                        // CANNOT_ADD_USER_MAX_USERS_EXCEEDED.
                        if (userCount == userModel.MaxUsers)
                        {
                            log.Value.LogWarning("SNMPUserController.AddUser(): Cannot add '{0}' user. Maximum number of users is exceeded.", user.UserLogin);
                            return OperationStatusInfo.CANNOT_ADD_USER_MAX_USERS_EXCEEDED;
                        }

                        // Elapsed ticks are wrapped in a DateTime so Second and Millisecond can be
                        // read; 1.25 seconds since the start logs as 1:250.
                        after = new DateTime(DateTime.Now.Ticks - before.Ticks);
                        log.Value.LogInformation("SNMPUserController.AddUser(): Point #1: {0}:{1}", after.Second, after.Millisecond);

                        log.Value.LogDebug("SNMPUserController.AddUser(): Try to add user...");
                        // Raw add; the returned value is only a first value for nextUserId and is
                        // replaced below for three model types.
                        int nextUserId = userListOperator.AddUser(user);

                        after = new DateTime(DateTime.Now.Ticks - before.Ticks);
                        log.Value.LogInformation("SNMPUserController.AddUser(): Point #2: {0}:{1}", after.Second, after.Millisecond);

                        log.Value.LogDebug("SNMPUserController.AddUser(): Check is user successfully added to device...");
                        int userCountAfterAdd;
                        if (userModel.ModelType.Equals(DeviceClassCode))
                            userCountAfterAdd = userListOperator.GetRealUserCountWC1();
                        else
                            userCountAfterAdd = userListOperator.GetUsersCount();
                        // An unchanged count means no user was stored. CheckIfUserExsistsOnDevice
                        // then decides between USER_ALREADY_EXISTS and ERR_GENERIC, and the
                        // finally still resets indexing and relocks.
                        if (userCount == userCountAfterAdd)
                        {
                            //User was not added to device - device bug
                            log.Value.LogInformation("SNMPUserController.AddUser(): User with login '{0}' already exists on the device", user.UserLogin);
                            if (userListOperator.CheckIfUserExsistsOnDevice(user))
                            {
                                return OperationStatusInfo.USER_ALREADY_EXISTS;
                            }
                            else
                            {
                                return OperationStatusInfo.ERR_GENERIC;
                            }
                        }

                        after = new DateTime(DateTime.Now.Ticks - before.Ticks);
                        log.Value.LogInformation("SNMPUserController.AddUser(): Point #3: {0}:{1}", after.Second, after.Millisecond);
                        // For the DeviceClassCode type, "WC2" and "WC3", the index comes from a
                        // lookup by login after the add; other model types keep the value AddUser
                        // returned.
                        if (userModel.ModelType.Equals(DeviceClassCode))
                        {
                            nextUserId = userListOperator.GetUserIndex(user.UserLogin);
                        }
                        else if (userModel.ModelType.Equals("WC2"))
                        {
                            nextUserId = userListOperator.GetUserIndex(user.UserLogin);
                        }
                        else if (userModel.ModelType.Equals("WC3"))
                        {
                            nextUserId = userListOperator.GetUserIndex(user.UserLogin);
                        }
                        log.Value.LogInformation("SNMPUserController.AddUser(): userListOperator.GetUserIndex({0}) = {1}", user.UserLogin, nextUserId);
                        // Indexes above 100 go through RecalculateUserIndex first. Any result
                        // below 1 after that counts as a failed add and returns ERR_GENERIC.
                        if (nextUserId > 100)
                        {
                            nextUserId = userListOperator.RecalculateUserIndex(nextUserId);
                        }
                        log.Value.LogInformation("SNMPUserController.AddUser(): nextUserId Real = {0}", nextUserId);

                        after = new DateTime(DateTime.Now.Ticks - before.Ticks);
                        log.Value.LogInformation("SNMPUserController.AddUser(): Point #4: {0}:{1}", after.Second, after.Millisecond);
                        if (nextUserId < 1)
                        {
                            log.Value.LogInformation("SNMPUserController.AddUser(): '{0}' user wasn't added to device", user.UserLogin);
                            return OperationStatusInfo.ERR_GENERIC;
                        }

                        log.Value.LogInformation("SNMPUserController.AddUser(): '{0}' user successfully added to device, set other properties...", user.UserLogin);
                        try
                        {
                            log.Value.LogDebug("SNMPUserController.AddUser(): Create and init edit operator...");
                            // A separate edit operator with its own target writes the remaining
                            // properties to slot nextUserId.
                            UserEditOp userEditOperator = new UserEditOp(mibDictionary, userModel);
                            InitOperator(userEditOperator, _snmpParams);

                            after = new DateTime(DateTime.Now.Ticks - before.Ticks);
                            log.Value.LogInformation("SNMPUserController.AddUser(): Point #5: {0}:{1}", after.Second, after.Millisecond);

                            log.Value.LogDebug("SNMPUserController.AddUser(): Try to set other properties to user...");
                            // IsChangePassword is set to true on the caller's UserValue before
                            // EditUser runs, and it stays set on that object afterwards.
                            user.IsChangePassword = true;
                            userEditOperator.EditUser(user, nextUserId);
                            log.Value.LogInformation("SNMPUserController.AddUser(): '{0}' user was successfully added", user.UserLogin);
                        }
                        catch (UserOperatorException ex)
                        {
                            log.Value.LogError("SNMPUserController.AddUser(): UserOperatorException caught:", ex);
                            log.Value.LogDebug("SNMPUserController.AddUser(): Get users list...");
                            // Rollback: the slot is looked up again by login. If it is found
                            // (index above -1), the user is removed using that index and the list
                            // operator's CurrentInnerIndex. A failed removal returns ERR_GENERIC
                            // instead of the edit error.
                            nextUserId = userListOperator.GetUserIndex(user.UserLogin);

                            if (nextUserId > -1)
                            {
                                log.Value.LogDebug("SNMPUserController.AddUser(): Try to rollback added user, because error was occured...");
                                try
                                {
                                    log.Value.LogDebug("SNMPUserController.AddUser(): Create and init remove operator...");
                                    UserRemoveOp userRemoveOperator = new UserRemoveOp(mibDictionary, userModel);
                                    InitOperator(userRemoveOperator, _snmpParams);
                                    log.Value.LogDebug("SNMPUserController.AddUser(): Try to remove added user...");
                                    userRemoveOperator.RemoveUser(user.UserLogin, nextUserId, userListOperator.CurrentInnerIndex);
                                    log.Value.LogInformation("SNMPUserController.AddUser(): Add operation was roll backed");
                                }
                                catch (UserOperatorException rollBackEx)
                                {
                                    log.Value.LogError("SNMPUserController.AddUser(): Cannot perform add operation. Unexpected error was occurred:", rollBackEx);
                                    return OperationStatusInfo.ERR_GENERIC;
                                }
                            }
                            // Reached after a successful rollback or when the login was not found;
                            // either way the original edit error is returned.
                            return ex.Error;
                        }
                    }
                    catch (UserOperatorException ex)
                    {
                        // Covers a UserOperatorException from the count, add and index steps; its
                        // Error becomes the status and nothing is rolled back.
                        log.Value.LogError("SNMPUserController.AddUser(): Cannot add user. Unexpected error was occurred:", ex);
                        return ex.Error;
                    }

                    after = new DateTime(DateTime.Now.Ticks - before.Ticks);
                    log.Value.LogInformation("SNMPUserController.AddUser(): Point #6: {0}:{1}", after.Second, after.Millisecond);
                }
                else
                {
                    log.Value.LogWarning("SNMPUserController.AddUser(): User table cannot be unlocked. Authentication fail or execute method Unlock() before using this method");
                    return OperationStatusInfo.UNAUTHORIZED_DEVICE_ACCESS;
                }
            }
            finally
            {
                // Runs on every exit from the try, including the early returns for full capacity,
                // duplicates and unauthorized access: indexing is reset and the table locked
                // again.
                userListOperator.ReinitializeUserIndex();
                LockSecurity();
            }
            return OperationStatusInfo.OK;
        }

        /// <summary>
        /// Adds users one at a time through AddUser and returns one result per input, in input
        /// order. Any status AddUser returns is stored as the Reason with Result left true; only a
        /// thrown exception sets Result to false.
        /// </summary>
        public override List<UserOperationResult> AddUsers(UserValue[] users)
        {
            List<UserOperationResult> retVal = new List<UserOperationResult>();
            foreach (UserValue user in users)
            {
                UserOperationResult result = new UserOperationResult(true, OperationStatusInfo.OK, user.UserLogin, false);
                try
                {
                    result.Reason = AddUser(user);
                }
                catch (Exception e)
                {
                    OperationStatusInfo status;
                    // An exception message that names an OperationStatusInfo member, or its
                    // numeric value (both accepted by Enum.TryParse), becomes the Reason. The
                    // message "USER_ALREADY_EXISTS" maps to that status; any other text gives
                    // ERR_GENERIC.
                    bool statusHasParsed = Enum.TryParse(e.Message, out status);
                    result.Reason = statusHasParsed ? status : OperationStatusInfo.ERR_GENERIC;
                    result.Result = false;
                }
                retVal.Add(result);
            }
            return retVal;
        }

        /// <summary>
        /// Adds each user, and when the add shows the login is already on the device, edits it
        /// instead. The logged-in user is not edited inside the loop: it is held in sameUser, given
        /// authority 1, and edited last with its result marked as an update. On a device limited to
        /// one user only the first entry is applied, as an edit of the current login.
        /// </summary>
        public override List<UserOperationResult> AddOrUpdateUser(UserValue[] users)
        {
            List<UserOperationResult> retVal = new List<UserOperationResult>();
            UserValue sameUser = null;
            // users[0] is read unconditionally here, so the array must not be empty. sameUser is
            // the same object as users[0], so the changes below are made on the caller's entry.
            if (userModel.MaxUsers == 1)
            {
                log.Value.LogInformation("SNMPUserController.SetUsers(): userModel.MaxUsers = 1");
                sameUser = users[0];
                // An entry with a different login becomes a rename of the current login. With
                // current login "admin" and entry "ops", the result is UserLogin "admin" and
                // UserNewLogin "ops".
                if (!currentLoginUser.UserLogin.Equals(users[0].UserLogin))
                {
                    sameUser.UserNewLogin = users[0].UserLogin;
                    sameUser.UserLogin = currentLoginUser.UserLogin;
                }
                sameUser.UserAuthority = 1;

                // Every entry after the first is reported as CANNOT_ADD_USER_MAX_USERS_EXCEEDED
                // with Result false and is never sent to the device.
                for (int i = 1; i < users.Length; i++)
                {
                    log.Value.LogInformation("SNMPUserController.SetUsers(): user skipped = {0} as max number of users on device (1) is reached", users[i].UserLogin);
                    UserOperationResult skippedResult = new UserOperationResult(false, OperationStatusInfo.CANNOT_ADD_USER_MAX_USERS_EXCEEDED, users[i].UserLogin, false);
                    retVal.Add(skippedResult);
                }
            }
            else
            {
                // 이미 존재한는 사용자는 편집작업으로 넘긴다.
                foreach (UserValue user in users)
                {//수정 또는 신규 등록 
                    UserOperationResult result = new UserOperationResult(true, OperationStatusInfo.OK, user.UserLogin, false);
                    try
                    {
                        // A non-OK status from AddUser is turned into a UserControllerException,
                        // so returned and thrown failures are both sorted in the catch below.
                        result.Reason = AddUser(user);
                        if (result.Reason != OperationStatusInfo.OK)
                        {
                            throw new UserControllerException(result.Reason);
                        }
                    }
                    catch (UserControllerException e)
                    {
                        bool returnWithoutEdit = false;
                        //ERROR: USER_ALREADY_EXISTS
                        if (e.Error == OperationStatusInfo.USER_ALREADY_EXISTS)
                        {
                            // Duplicate login: the result is marked as an update and the user goes
                            // to the edit step below.
                            result.IsUpdateUser = returnWithoutEdit = true;
                        }//ERROR: CANNOT_ADD_USER_MAX_USERS_EXCEEDED                    
                        else if (e.Error == OperationStatusInfo.CANNOT_ADD_USER_MAX_USERS_EXCEEDED)
                        {
                            // 015977 : The check user duplication failure
                            // OperationStatusInfo.CANNOT_ADD_USER_MAX_USERS_EXCEEDED occurs primarily when the maximum number of registered users is exceeded 
                            // However, because it also comes when the reference staff users do not
                            // The handling in the event of a failure to order again to see if there are already additional users exist.
                            try
                            {
                                // If IsUsersAlreadyUsing or the unlock throws, the add's error is
                                // recorded and the loop moves on. The continue still runs the
                                // inner finally, whose LockSecurity errors are ignored, and then
                                // the outer finally, which adds the result.
                                IsUsersAlreadyUsing();
                                UnlockSecurity();
                                if (IsSecurityUnlocked())
                                    result.IsUpdateUser = returnWithoutEdit = userListOperator.CheckIfUserExsistsOnDevice(user);
                            }
                            // The occurrence of other failures of the edit can do more work. 
                            catch (Exception)
                            {
                                result.Reason = e.Error;
                                result.Result = false;
                                continue;
                            }
                            finally
                            {
                                try { LockSecurity(); }
                                catch (Exception) { }
                            }
                        }
                        else//OTHER ERRORS
                        {
                            result.Reason = e.Error;
                            result.Result = false;
                        }
                        // 이미 등록된 사용자라면 편집작업으로 넘긴다.
                        if (returnWithoutEdit)
                        {
                            // The logged-in user is left for the final edit after the loop. The
                            // result recorded here stays OK with IsUpdateUser true, and the final
                            // edit adds a second entry for the same login.
                            if (user.UserLogin.Equals(currentLoginUser.UserLogin))
                            {
                                sameUser = user;
                                sameUser.UserAuthority = 1;
                                continue;
                            }
                            // 016138 : Add for realtime apply to directly applied by editing update request.
                            try
                            {
                                // EditUser returns device errors as a status. It throws, and so
                                // lands in these catches, for example when IsUsersAlreadyUsing,
                                // which runs outside its try, finds the table unlocked.
                                EditUser(user);
                            }
                            catch (UserControllerException ee)
                            {
                                result.Reason = ee.Error;
                                result.Result = false;
                            }
                            catch (Exception)
                            {
                                result.Reason = OperationStatusInfo.ERR_GENERIC;
                                result.Result = false;
                            }
                        }
                        else
                        {
                            result.Reason = e.Error;
                            result.Result = false;
                        }
                    }
                    catch (Exception)
                    {
                        // Any other exception, such as one AddUser lets through before its own
                        // handling, becomes ERR_GENERIC.
                        result.Reason = OperationStatusInfo.ERR_GENERIC;
                        result.Result = false;
                    }
                    finally
                    {
                        // Adds exactly one result per entry on every path through the loop body,
                        // including each continue.
                        retVal.Add(result);
                    }
                }
            }

            // The deferred current-user edit runs once, after the loop, with IsUpdateUser true;
            // here the status EditUser returns is stored as the Reason.
            if (sameUser != null)
            {
                UserOperationResult result = new UserOperationResult(true, OperationStatusInfo.OK, sameUser.UserLogin, true);
                try
                {
                    result.Reason = EditUser(sameUser);
                }
                catch (UserControllerException e)
                {
                    result.Reason = e.Error;
                    result.Result = false;
                }
                catch (Exception)
                {
                    result.Reason = OperationStatusInfo.ERR_GENERIC;
                    result.Result = false;
                }
                retVal.Add(result);
            }
            return retVal;
        }

        /// <summary>
        /// Removes one user by login. A null user, the logged-in user and a login not found on the
        /// device are reported by status. Exceptions from the guard, the unlock, the lookup and the
        /// removal are caught and returned as ERR_GENERIC.
        /// </summary>
        public override OperationStatusInfo RemoveUser(UserValue user)
        {
            if (user == null)
            {
                log.Value.LogError("SNMPUserController.RemoveUser(): user == null");
                return OperationStatusInfo.CANNOT_DELETE_USER_NOT_EXISTS;
            }
            log.Value.LogDebug("SNMPUserController.RemoveUser(): Started");
            log.Value.LogInformation("SNMPUserController.RemoveUser(): UserValue to remove:", user.UserLogin);
            if (user.UserLogin.Equals(currentLoginUser.UserLogin))
            {
                return OperationStatusInfo.CANNOT_DELETE_CURRENT_USER;
            }

            try
            {
                // Wrapped on its own: a throw here returns ERR_GENERIC without reaching the
                // finally below, so LockSecurity is not called.
                IsUsersAlreadyUsing();
            }
            catch (Exception ex)
            {
                log.Value.LogError("RemoveUser ex: {0}", ex);
                return OperationStatusInfo.ERR_GENERIC;
            }

            try
            {
                UnlockSecurity();
                if (IsSecurityUnlocked())
                {
                    log.Value.LogDebug("SNMPUserController.RemoveUser(): Get user index...");
                    // Any index below 1 means the login is not on the device and gives
                    // CANNOT_FORMAT_USER_NOT_FOUND; the finally still resets indexing and relocks.
                    int indexOfUser = userListOperator.GetUserIndex(user.UserLogin);
                    if (indexOfUser < 1)
                    {
                        log.Value.LogDebug("Cannot remove user {0}. Cannot find user on the device.", user.UserLogin);
                        return OperationStatusInfo.CANNOT_FORMAT_USER_NOT_FOUND;
                    }
                    log.Value.LogInformation("SNMPUserController.RemoveUser(): User index = {0}", indexOfUser);

                    var userRemover = new UserRemoveOp(mibDictionary, userModel);
                    log.Value.LogInformation("SNMPUserController.RemoveUser(): Operator is created");
                    InitOperator(userRemover, _snmpParams);
                    log.Value.LogInformation("SNMPUserController.RemoveUser(): Operator initialed");

                    log.Value.LogDebug("SNMPUserController.RemoveUser(): Try to remove user...");
                    // The removal needs both the slot index and the list operator's
                    // CurrentInnerIndex, read after GetUserIndex has run for this login.
                    userRemover.RemoveUser(user.UserLogin, indexOfUser, userListOperator.CurrentInnerIndex);
                    log.Value.LogInformation("SNMPUserController.RemoveUser(): User successfully removed");
                }
                else
                {
                    log.Value.LogWarning("SNMPUserController.RemoveUser(): User table cannot be unlocked. Authentication fail or execute method Unlock() before using this method.");
                    return OperationStatusInfo.UNAUTHORIZED_DEVICE_ACCESS;
                }
            }
            catch (Exception ex)
            {
                log.Value.LogError("RemoveUser ex: {0}", ex);
                return OperationStatusInfo.ERR_GENERIC;
            }
            finally
            {
                userListOperator.ReinitializeUserIndex();
                LockSecurity();
            }
            return OperationStatusInfo.OK;
        }

        /// <summary>
        /// Edits one user found by its current login and can rename it to UserNewLogin. The stored
        /// values are copied first so they can be written back to the same slot if the edit
        /// operator fails. Device errors come back as statuses; IsUsersAlreadyUsing runs before the
        /// try, so a table that already reports unlocked makes this method throw.
        /// </summary>
        public override OperationStatusInfo EditUser(UserValue user)
        {
            log.Value.LogDebug("SNMPUserController.EditUser(): Started");
            log.Value.LogInformation("SNMPUserController.EditUser(): UserValue to edit:", user);
            IsUsersAlreadyUsing();
            try
            {
                UnlockSecurity();
                if (IsSecurityUnlocked())
                {
                    try
                    {
                        //Point #0
                        log.Value.LogDebug("SNMPUserController.EditUser(): Get user index...");
                        int indexOfUser = userListOperator.GetUserIndex(user.UserLogin);
                        log.Value.LogInformation("SNMPUserController.EditUser(): Physical index = {0}", indexOfUser);
                        if (indexOfUser < 1)
                        {
                            log.Value.LogWarning("SNMPUserController.EditUser(): User index not found. Cannot find user on the device.");
                            return OperationStatusInfo.CANNOT_FORMAT_USER_NOT_FOUND;
                        }

                        //Point #1
                        log.Value.LogDebug("SNMPUserController.EditUser(): Check is user already exists on the device...");
                        // A rename is refused when the new login already exists on the device; a
                        // null UserNewLogin skips this check.
                        if (user.UserNewLogin != null && userListOperator.IsUserExists(user.UserNewLogin))
                        {
                            string userLogin = string.IsNullOrEmpty(user.UserNewLogin) ? user.UserLogin : user.UserNewLogin;
                            log.Value.LogInformation("SNMPUserController.EditUser(): User with login '{0}' already exists on the device.", userLogin);
                            return OperationStatusInfo.USER_ALREADY_EXISTS;
                        }

                        //Point #2
                        log.Value.LogDebug("SNMPUserController.EditUser(): Clone original user...");
                        // Copy of the stored user at this slot, taken before any write and used
                        // only for the rollback.
                        UserValue originalUser = (UserValue)userListOperator.GetUser(indexOfUser).Clone();

                        //point #3
                        log.Value.LogDebug("SNMPUserController.EditUser(): Create edit operator...");
                        var userEditOperator = new UserEditOp(mibDictionary, userModel);

                        //Point #4
                        log.Value.LogDebug("SNMPUserController.EditUser(): Init edit operator...");
                        InitOperator(userEditOperator, _snmpParams);

                        //Point #5
                        try
                        {
                            log.Value.LogDebug("SNMPUserController.EditUser(): Try to edit user...");
                            userEditOperator.EditUser(user, indexOfUser);
                            // After a successful write with a non-empty new login, the caller's
                            // object takes the new login and UserNewLogin is cleared; an empty
                            // string leaves the login unchanged.
                            if (user.UserNewLogin != null && !"".Equals(user.UserNewLogin))
                            {
                                user.UserLogin = user.UserNewLogin;
                                user.UserNewLogin = null;
                            }
                            log.Value.LogInformation("SNMPUserController.EditUser(): User successfully edited");
                        }
                        catch (UserOperatorException ex)
                        {
                            try
                            {
                                log.Value.LogError("SNMPUserController.EditUser(): UserOperatorException caught:", ex);
                                log.Value.LogDebug("SNMPUserController.EditUser(): Get user index...");
                                // The rollback lookup uses user.UserLogin, which still holds the
                                // old login because the rename above happens only on success. A
                                // result of -1 returns CANNOT_FORMAT_USER_NOT_FOUND; otherwise the
                                // saved values are written back and the edit's error is returned.
                                indexOfUser = userListOperator.GetUserIndex(user.UserLogin);
                                if (indexOfUser == -1)
                                {
                                    return OperationStatusInfo.CANNOT_FORMAT_USER_NOT_FOUND;
                                }
                                log.Value.LogInformation("SNMPUserController.EditUser(): User index = {0}", indexOfUser);

                                log.Value.LogDebug("SNMPUserController.EditUser(): Try to rollback to device original user value.");
                                log.Value.LogInformation("SNMPUserController.EditUser(): Original value:", originalUser);
                                userEditOperator.EditUser(originalUser, indexOfUser);
                            }
                            catch (UserOperatorException rollBackEx)
                            {
                                log.Value.LogError("SNMPUserController.EditUser(): Cannot perform edit operation. UserOperatorException caught:", rollBackEx);
                                return OperationStatusInfo.ERR_GENERIC;
                            }
                            return ex.Error;
                        }
                        log.Value.LogInformation("SNMPUserController.EditUser(): User was edited successfully");
                    }
                    catch (UserOperatorException ex)
                    {
                        log.Value.LogError("SNMPUserController.EditUser(): UserOperatorException caught:", ex);
                        return ex.Error;
                    }
                }
                else
                {
                    log.Value.LogWarning("SNMPUserController.EditUser(): User table cannot be unlocked. Authentication fail or execute method Unlock() before using this method.");
                    return OperationStatusInfo.UNAUTHORIZED_DEVICE_ACCESS;
                }
            }
            catch (Exception ex)
            {
                // Any exception not handled above becomes ERR_GENERIC; the finally still resets
                // indexing and relocks.
                log.Value.LogError("SNMPUserController.EditUser(): Exception caught: {0}", ex);
                return OperationStatusInfo.ERR_GENERIC;
            }
            finally
            {
                userListOperator.ReinitializeUserIndex();
                LockSecurity();
            }
            return OperationStatusInfo.OK;
        }

        /// <summary>
        /// Reads account codes while the accounting table is unlocked and locks it again in the
        /// finally. Unlike the user-table methods, it runs neither IsUsersAlreadyUsing nor
        /// IsSecurityUnlocked, and exceptions reach the caller after the lock. The operator's list
        /// is passed through as is and may be null.
        /// </summary>
        public override List<AccountValue> GetAccountCodes()
        {
            log.Value.LogDebug("SNMPUserController.GetAccountCodes(): Started");
            List<AccountValue> retVal;
            try
            {
                UnlockAccounting();
                log.Value.LogDebug("SNMPUserController.GetAccountCodes(): Accounting unlocked");

                UserAccountCodesOp userAccountCodesOperator = new UserAccountCodesOp(mibDictionary);
                log.Value.LogDebug("SNMPUserController.GetAccountCodes(): UserAccountCodesOp created");

                InitOperator(userAccountCodesOperator, _snmpParams);
                log.Value.LogDebug("SNMPUserController.GetAccountCodes(): Operator initiated");

                retVal = userAccountCodesOperator.GetAccountCodes();
                log.Value.LogDebug("SNMPUserController.GetAccountCodes(): Account codes getted");
            }
            finally
            {
                LockAccounting();
            }

            if (retVal != null)
            {
                log.Value.LogInformation("SNMPUserController.GetAccountCodes(): Returned {0} account codes", retVal.Count);
            }

            return retVal;
        }


        /// <summary>
        /// Removes users slot by slot from the highest index down to 1. It skips the slot each
        /// model keeps and, for "WC2" and "WC3", the logged-in user. An error on one slot is caught
        /// and the loop goes on to the next; for model types other than DeviceClassCode, "WC2" and
        /// "WC3" nothing is removed. A failed unlock check throws UserAuthenticationException
        /// without relocking.
        /// </summary>
        public override void ClearUsers()
        {
            log.Value.LogDebug("SNMPUserController.ClearUsers(): Started");
            log.Value.LogInformation("SNMPUserController.ClearUsers(): Try to remove users from device {0}", userModel.ModelName);
            IsUsersAlreadyUsing();
            UnlockSecurity();
            if (IsSecurityUnlocked())
            {
                var userRemover = new UserRemoveOp(mibDictionary, userModel);
                log.Value.LogInformation("SNMPUserController.ClearUsers(): UserRemoveOp operator created");
                InitOperator(userRemover, _snmpParams);
                log.Value.LogInformation("SNMPUserController.ClearUsers(): UserRemoveOp initiated");

                log.Value.LogDebug("SNMPUserController.ClearUsers(): UserRemoveOpGet users count");
                int userCount;
                // The DeviceClassCode type walks every slot up to MaxUsers instead of using the
                // current user count.
                if (userModel.ModelType.Equals(DeviceClassCode))
                {
                    userCount = userModel.MaxUsers;
                }
                else
                {
                    userCount = userListOperator.GetUsersCount();
                }
                log.Value.LogInformation("SNMPUserController.ClearUsers(): Users count = {0}", userCount);

                log.Value.LogDebug("SNMPUserController.ClearUsers(): Removing users...");
                for (int i = userCount; i >= 1; i--)
                {
                    UserControllerResult userControllerResult = new UserControllerResult();
                    userControllerResult.DeviceID = this.deviceID;
                    userControllerResult.Result = true;
                    try
                    {
                        log.Value.LogDebug("SNMPUserController.ClearUsers(): Try to remove user by index {0}", i);
                        if (userModel.ModelType.Equals(DeviceClassCode))
                        {
                            // The top slot, where i equals MaxUsers, is kept. With MaxUsers 20,
                            // slots 19 down to 1 are removed by raw index.
                            if (i != userModel.MaxUsers)
                            {
                                userRemover.RemoveUser(i);
                            }
                        }
                        else if (userModel.ModelType.Equals("WC2"))
                        {
                            // Skips the slot whose position, shifted by CurrentInnerIndex - 1,
                            // equals the user count. With CurrentInnerIndex 1 and 5 users, i = 5
                            // is kept and 4 down to 1 are processed.
                            if ((i + (userListOperator.CurrentInnerIndex - 1)) != userCount)
                            {
                                // The slot goes through RecalculateUserIndex before the login is
                                // read and the user removed; a slot holding the current login is
                                // left in place.
                                int resetedIndex = userListOperator.RecalculateUserIndex(i);
                                log.Value.LogInformation("SNMPUserController.ClearUsers(): Recalculate users index = {0}, recalculated index = {1}.", i, resetedIndex);
                                string userLogin = userListOperator.GetUserLogin(resetedIndex);
                                userControllerResult.User = new UserValue(userLogin, "");
                                if (userLogin != currentLoginUser.UserLogin)
                                {
                                    userRemover.RemoveUser(resetedIndex);
                                }
                            }
                        }
                        else if (userModel.ModelType.Equals("WC3"))
                        {
                            // Keeps the slot that maps to position 1 while IsDeleteDefaultAdmin is
                            // false. With CurrentInnerIndex 1, i = 1 is skipped; with
                            // IsDeleteDefaultAdmin true, every slot is processed.
                            if (!(((i + (userListOperator.CurrentInnerIndex - 1)) == 1) && (this.userModel.IsDeleteDefaultAdmin == false)))
                            {
                                int resetedIndex = userListOperator.RecalculateUserIndex(i);
                                log.Value.LogInformation("SNMPUserController.ClearUsers(): Recalculate users index = {0}, recalculated index = {1}.", i, resetedIndex);
                                string userLogin = userListOperator.GetUserLogin(resetedIndex);
                                userControllerResult.User = new UserValue(userLogin, "");
                                if (userLogin != currentLoginUser.UserLogin)
                                {
                                    userRemover.RemoveUser(resetedIndex);
                                }
                            }
                        }
                    }
                    catch (UserControllerException ex)
                    {
                        userControllerResult.Reason = ex.Error;
                        userControllerResult.Result = false;
                        userControllerResult.FormatParams = ex.FormatParams;
                    }
                    catch (Exception)
                    {
                        userControllerResult.Reason = OperationStatusInfo.ERR_GENERIC;
                        userControllerResult.Result = false;
                    }
                    log.Value.LogInformation("SNMPUserController.ClearUsers(): User successfully removed");
                }
                // The lock is sent once, after every slot has been handled.
                LockSecurity();
            }
            else
            {
                log.Value.LogWarning("SNMPUserController.ClearUsers(): User table cannot be unlocked. Authentication fail or execute method Unlock() before using this method.");
                throw new UserAuthenticationException(OperationStatusInfo.UNAUTHORIZED_DEVICE_ACCESS);
            }
        }


        /// <summary>
        /// Called from finally blocks, so an exception thrown here replaces any status the method
        /// was returning.
        /// </summary>
        private void LockSecurity()
        {
            log.Value.LogDebug("SNMPUserController.LockSecurity(): Lock user's table");
            securityOp.LockSecurity();
        }

        private void UnlockSecurity()
        {
            log.Value.LogDebug("SNMPUserController.UnlockSecurity(): Unlock user's table");
            securityOp.UnLockSecurity();
        }

        /// <summary>
        /// Asks securityOp on each call instead of keeping a flag. It is used both to confirm an
        /// unlock and, in IsUsersAlreadyUsing, to find that the table is already unlocked.
        /// </summary>
        private bool IsSecurityUnlocked()
        {
            log.Value.LogDebug("SNMPUserController.IsSecurityUnlocked(): Check is security unlocked...");
            bool isUnlocked = securityOp.IsSecurityUnlocked();
            log.Value.LogInformation("SNMPUserController.IsSecurityUnlocked(): Is security unlocked = {0}", isUnlocked);
            return isUnlocked;
        }

        private void LockAccounting()
        {
            log.Value.LogDebug("SNMPUserController.LockAccounting(): Lock accounting table");
            securityOp.LockAccounting();
        }

        /// <summary>
        /// Accounting-table counterparts of the lock helpers, used only by GetAccountCodes.
        /// </summary>
        private void UnlockAccounting()
        {
            log.Value.LogDebug("SNMPUserController.UnlockAccounting(): Unlock accounting table");
            securityOp.UnlockAccounting();
        }

        /// <summary>
        /// Gives an operator its transport: it takes the AdaptorFactory singleton, asks it for a
        /// target of the Snmp adaptor type built from the given parameters, and assigns that target
        /// to the operator. A null factory raises UserControllerException with
        /// CANNOT_READ_SPECIFIED_MODEL. Each call requests its own target, so each operator created
        /// per call gets a new one.
        /// </summary>
        private static void InitOperator(UserOperator userOperator, Hashtable hashTable)
        {
            log.Value.LogDebug("SNMPUserController.InitOperator(): Initialize operator {0}", userOperator.GetType());

            log.Value.LogDebug("SNMPUserController.InitOperator(): Load adaptor factory");
            AdaptorFactory adaptorFactory = AdaptorFactory.Instance;
            if (adaptorFactory == null)
            {
                log.Value.LogError("SNMPUserController.InitOperator(): Adaptor factory is null");
                throw new UserControllerException(OperationStatusInfo.CANNOT_READ_SPECIFIED_MODEL);
            }
            string adaptorType = AdaptorFactory.ADAPTOR_TYPES.Snmp.ToString();
            log.Value.LogDebug("SNMPUserController.InitOperator(): Get target for operator from adaptor factory");
            Target target = adaptorFactory.GetTarget(adaptorType, hashTable);
            log.Value.LogDebug("SNMPUserController.InitOperator(): Set target ot operator");
            userOperator.Target = target;
        }

        /// <summary>
        /// Guard run before each unlock: a table that already reports unlocked raises
        /// UserControllerException with UNAUTHORIZED_DEVICE_ACCESS_ANOTHER_OBEX. The throw comes
        /// before this instance unlocks anything, so callers that place it outside their try also
        /// skip their LockSecurity.
        /// </summary>
        private void IsUsersAlreadyUsing()
        {
            log.Value.LogDebug("SNMPUserController.IsUsersAlreadyUsing(): Check is user's table already using by other user");
            if (IsSecurityUnlocked())
            {
                log.Value.LogInformation("SNMPUserController.IsUsersAlreadyUsing(): User's table already used by other user");
                throw new UserControllerException(OperationStatusInfo.UNAUTHORIZED_DEVICE_ACCESS_ANOTHER_OBEX);
            }
            log.Value.LogInformation("SNMPUserController.IsUsersAlreadyUsing(): User's table is currently unused");
        }
    }
}
