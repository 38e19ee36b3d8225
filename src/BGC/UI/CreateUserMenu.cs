using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BGC.IO;
using BGC.MonoUtility;
using BGC.UI.Dialogs;
using LightJson;

namespace BGC.UI
{
    /// <summary>
    /// Creating participants when users come only from the study server: the operator enters the
    /// code a study handed out (or several, separated by commas, to create one user each), the
    /// server answers with the study settings for it, and the caller creates the user, named after
    /// the code, from them. The operator may instead sign in with an account.
    /// </summary>
    public static class CreateUserMenu
    {
        /// <summary>
        /// Runs the dialogs, then the creation. A single code goes to createUser, which reports its
        /// own failures; several codes go to createUserInBatch one by one, each failure noted from
        /// the data's "errorMessage", and a summary is shown. specialCodes may take a single code
        /// instead of the server. finished runs once users have been created.
        /// </summary>
        public static async Task OnlineOnlyAsync(StatusPanel statusPanel, string gameName,
            Func<string, JsonObject, Task<bool>> createUser, Func<string, JsonObject, Task<bool>> createUserInBatch,
            Action finished, Action signIn, Func<string, Task<bool>> specialCodes)
        {
            var choice = new TaskCompletionSource<ModalDialog.Response>();
            ModalDialog.ShowCustomSimpleModal("Create User",
                "Create a participant from the study code you were given, or sign in with an account.",
                "Enter Code", "Sign In", "Cancel", response => choice.TrySetResult(response));
            ModalDialog.Response chosen = await choice.Task;
            if (chosen == ModalDialog.Response.Button2)
            {
                signIn?.Invoke();
            }
            if (chosen != ModalDialog.Response.Button1)
            {
                return;
            }

            var entry = new TaskCompletionSource<(ModalDialog.Response, string)>();
            ModalDialog.ShowInputModal(ModalDialog.Mode.OkCancel, "Create User",
                "Enter the study code. Several codes separated by commas create one user each.",
                (response, text) => entry.TrySetResult((response, text)));
            (ModalDialog.Response answer, string input) = await entry.Task;
            string[] codes = (input ?? "").Split(new[] { ',', ';', ' ', '\n', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (answer != ModalDialog.Response.OK || codes.Length == 0)
            {
                return;
            }
            if (codes.Length == 1 && specialCodes != null && await specialCodes(codes[0]))
            {
                return;
            }

            statusPanel.gameObject.SetActive(true);
            statusPanel.Title = "Creating User";
            var failures = new List<string>();
            foreach (string code in codes)
            {
                statusPanel.Status = $"Asking the server about {code}...";
                (long status, JsonObject data, string error) = await BGCServer.RequestUserCreationAsync(code, gameName);
                if (data == null)
                {
                    failures.Add(status == 404 ? $"{code}: no study has this code." : $"{code}: {error}");
                }
                else if (codes.Length == 1)
                {
                    // The single creation shows its own errors and carries on with downloads.
                    if (await createUser(code, data))
                    {
                        finished?.Invoke();
                    }
                    else
                    {
                        statusPanel.gameObject.SetActive(false);
                    }
                    return;
                }
                else if (!await createUserInBatch(code, data))
                {
                    failures.Add($"{code}: {data["errorMessage"].AsString ?? "the user was not created."}");
                }
            }

            statusPanel.gameObject.SetActive(false);
            if (failures.Count < codes.Length)
            {
                finished?.Invoke();
            }
            string summary = codes.Length == 1 ? "" : $"Created {codes.Length - failures.Count} of {codes.Length} users.\n\n";
            ModalDialog.ShowSimpleModal(failures.Count == 0 ? ModalDialog.Mode.Info : ModalDialog.Mode.WarningStop,
                failures.Count == 0 ? "Users Created" : "User Creation Error", summary + string.Join("\n", failures));
        }
    }
}
