#!/usr/bin/env python3
"""Stand-in for the regional registry web service (ЕГИССО), operation SendFactAssignment.

Usage: server.py HOST PORT LOGIN PASSWORD  (HOST: a loopback address)

Parses the posted SOAP envelope. A wrong login or password gets a SOAP fault (HTTP 500). A package
without sender, package GUID or records gets r10_responcecode 1003. Otherwise every record is checked
(record ID; receiver with family and first name and an 11-digit SNILS; LMSZID; amount above zero;
start not after finish) and each failing record is listed as f10_orflker with one e11_ems per failed
check. The reply carries the request's p12_pakageguid.
"""
import re
import sys
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from xml.sax.saxutils import escape

ENVELOPE = ("<?xml version='1.0' encoding='UTF-8'?>"
            '<S:Envelope xmlns:S="http://schemas.xmlsoap.org/soap/envelope/"><S:Body>{}</S:Body></S:Envelope>')


def local(tag):
    return tag.rsplit('}', 1)[-1]


def child(node, name):
    return next((c for c in node if local(c.tag) == name), None) if node is not None else None


def text(node, name):
    found = child(node, name)
    return (found.text or '').strip() if found is not None else ''


def record_errors(fact):
    errors = []
    if not text(fact, 'ID'):
        errors.append('Не указан идентификатор записи')
    receiver = child(fact, 'MSZ_receiver')
    if receiver is None:
        errors.append('Не указан получатель МСЗ')
    else:
        if not text(receiver, 'familyName') or not text(receiver, 'firstName'):
            errors.append('Не указаны фамилия или имя получателя')
        if not re.fullmatch(r'\d{11}', text(receiver, 'SNILS')):
            errors.append('Неверный СНИЛС получателя')
    if not text(fact, 'LMSZID'):
        errors.append('Не указан идентификатор ЛМСЗ')
    try:
        amount = float(text(child(child(fact, 'assignment_info'), 'monetary_form'), 'amount'))
    except ValueError:
        amount = 0
    if amount <= 0:
        errors.append('Сумма назначения должна быть больше нуля')
    start, finish = text(fact, 'dateStart')[:10], text(fact, 'dateFinish')[:10]
    if start and finish and start > finish:
        errors.append('Дата начала назначения позже даты окончания')
    return errors


def answer(body, login, password):
    """Returns the HTTP status and the reply envelope for one posted request."""
    try:
        root = ET.fromstring(body)
    except ET.ParseError as error:
        return 500, fault('S:Client', 'Запрос не разобран: {}'.format(error))
    call = next((e for e in root.iter() if local(e.tag) == 'SendFactAssignment'), None)
    if call is None:
        return 500, fault('S:Client', 'Неизвестная операция')
    if text(call, 'username') != login or text(call, 'password') != password:
        return 500, fault('S:Client', 'Неверный логин или пароль')
    package = child(call, 'package')
    info = child(package, 'p10_packinf')
    guid = text(info, 'p12_pakageguid')
    pkg = child(package, 'p11_assignpkg')
    facts = [f for f in (pkg if pkg is not None else []) if local(f.tag) == 'elements']
    records = ''
    if not text(info, 'p11_pakagesender') or not guid or not facts:
        code = 1003
    else:
        code = 0
        for fact in facts:
            errors = record_errors(fact)
            if errors:
                records += '<f10_orflker><f10_zapuuid>{}</f10_zapuuid><f11_flkerrorList>{}</f11_flkerrorList></f10_orflker>'.format(
                    escape(text(fact, 'ID')),
                    ''.join('<f10_flkerror><e11_ems>{}</e11_ems></f10_flkerror>'.format(escape(e)) for e in errors))
    return 200, ENVELOPE.format(
        '<ns2:SendFactAssignmentResponse xmlns:ns2="http://wservices.main.tfoms/"><return>'
        '<p10_packinf><p12_pakageguid>{}</p12_pakageguid></p10_packinf><r10_responcecode>{}</r10_responcecode>{}'
        '</return></ns2:SendFactAssignmentResponse>'.format(escape(guid), code, records))


def fault(code, message):
    return ENVELOPE.format('<S:Fault><faultcode>{}</faultcode><faultstring>{}</faultstring></S:Fault>'.format(
        code, escape(message)))


def main():
    host, port, login, password = sys.argv[1], int(sys.argv[2]), sys.argv[3], sys.argv[4]

    class Handler(BaseHTTPRequestHandler):
        def do_POST(self):
            body = self.rfile.read(int(self.headers.get('Content-Length', 0)))
            status, reply = answer(body, login, password)
            data = reply.encode('utf-8')
            self.send_response(status)
            self.send_header('Content-Type', 'text/xml;charset=utf-8')
            self.send_header('Content-Length', str(len(data)))
            self.end_headers()
            self.wfile.write(data)

        def log_message(self, *args):
            pass

    server = ThreadingHTTPServer((host, port), Handler)
    print('ЕГИССО stand-in on http://{}:{}/'.format(host, port), flush=True)
    server.serve_forever()


if __name__ == '__main__':
    main()
