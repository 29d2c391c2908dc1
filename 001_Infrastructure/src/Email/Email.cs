/*
 * Builds one mail message from a sender, a comma- or semicolon-separated recipient list, a
 * subject, a body and optional attachments, then starts sending it without waiting for delivery. A
 * blank sender or recipient list only logs a warning and returns. Any exception raised while
 * building the message or starting the send is logged and not rethrown, so callers get no sign of
 * failure.
 */
using Infrastructure.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mail;
using System.Net.Mime;

namespace Infrastructure.Email
{
    public class Email
    {
        public static void SendSimpleAsync(string emailFrom, string emailTo, string emailSubject, string emailBody, List<Attachment> attachments = null)
        {
            try
            {
                if (string.IsNullOrEmpty(emailFrom) || string.IsNullOrEmpty(emailTo))
                {
                    Log4NetLogger.Warn("Sending Email failed. emailFrom Address and emailTo Address cannot be blank");
                    return;
                }

                Log4NetLogger.Debug(string.Format("Sending Email to :'{0}' emailSubject:'{1}'", emailTo, emailSubject));

                // No host, port or credentials are set here, so SmtpClient takes them from the
                // application's mail settings configuration.
                SmtpClient smptClient = new SmtpClient();
                MailAddress fromAlamat = new MailAddress(emailFrom);
                MailMessage Mail = new MailMessage();
                Mail.Subject = emailSubject;
                Mail.Body = emailBody;
                Mail.From = fromAlamat;

                // Remove blank entries from the address list
                emailTo = emailTo.Replace(';', ',');
                List<string> to = emailTo.Split(',').ToList();
                to = to.FindAll(t => !string.IsNullOrWhiteSpace(t));
                emailTo = string.Join(",", to);


                Mail.To.Add(emailTo);

                if (attachments != null)
                {
                    foreach (Attachment item in attachments)
                    {
                        Mail.Attachments.Add(item);
                    }
                }

                // The parts are joined without zero padding, so the text has no fixed width; it
                // only serves as the SendAsync user token, and the completion handler does not
                // read it.
                string timeStamp = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString() + DateTime.Now.Hour.ToString() + DateTime.Now.Minute.ToString() + DateTime.Now.Second.ToString() + DateTime.Now.Millisecond.ToString();
                // SendAsync returns before delivery, so sending errors do not reach the catch
                // below; they are logged when the send completes, and the message and client are
                // released then.
                smptClient.SendCompleted += (sender, e) =>
                {
                    if (e.Error != null)
                        Log4NetLogger.Error(e.Error);
                    Mail.Dispose();
                    smptClient.Dispose();
                };
                smptClient.SendAsync(Mail, timeStamp);
            }
            catch (Exception ex)
            {
                try
                {
                    // Logging sits in its own try so a failing logger cannot throw out of this
                    // method.
                    Log4NetLogger.Error(ex);
                }
                catch (Exception ex1)
                {
                    string s = ex1.Message;
                }
            }
        }
    }
}
